/*
 * Offers two public actions: loading a scene by build index and quitting the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class ButtonsManager : MonoBehaviour
{
    

   public void Reload(int escena)
    {
        SceneManager.LoadScene(escena);
    }
   public void Exit()
    {
        Application.Quit();

    }

}
