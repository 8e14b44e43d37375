/*
 * On Start, reads the result info from GameData. A result of 1 hides the two failHan objects; any
 * other result hides the white light and all four yellow lights.
 */
using UnityEngine;

[System.Serializable]
public partial class ResultLightControl : MonoBehaviour
{

    public GameObject failHan1;
    public GameObject failHan2;

    public GameObject resultLightYellow1;
    public GameObject resultLightYellow2;
    public GameObject resultLightYellow3;
    public GameObject resultLightYellow4;

    public GameObject resultLightWhite;

    private ResultInfo result;

    void Start()
    {
        result = GameData.getResultMsg().getResultInfo();
        // Only the exact value 1 keeps the lights; 0, 2 or any other value takes the else branch.
        if (result.getResult() == 1)
        {

            failHan1.SetActive(false);
            failHan2.SetActive(false);
        }
        else
        {
            resultLightWhite.SetActive(false);
            resultLightYellow1.SetActive(false);
            resultLightYellow2.SetActive(false);
            resultLightYellow3.SetActive(false);
            resultLightYellow4.SetActive(false);
        }       
    }

   
    public virtual void Main() { }
}
