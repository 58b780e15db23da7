/*
 * Button handler that loads the scene named "Manual".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoManual : MonoBehaviour
{
    public void OnClickGoManualButton()
    {

        SceneManager.LoadScene("Manual");
    }


}
