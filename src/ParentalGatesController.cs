/*
 * Multiplication quiz shown before opening a link: Start wires the cancel button, shows the target
 * URL and builds one question. A correct answer opens NavigateToURL, and any answer or a cancel
 * loads the scene named in PrevSceneName. UIARCanvasController sets both statics before it loads
 * this scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class ParentalGatesController : MonoBehaviour
{
    public static string PrevSceneName = string.Empty;
    public static string NavigateToURL = "Please set ParentalGatesController.NavigateToURL to your URL";
    int first,second,ans,correctIndex;

	// Use this for initialization
	void Start ()
    {
        Button cancelBtn = GameObject.Find("btnCancel").GetComponent<Button>();
        cancelBtn.onClick.AddListener(() => { onCancelClicked(); } );
        
        Text txtURL = GameObject.Find("txtURL").GetComponent<Text>();
        txtURL.text = NavigateToURL;

        newQuiz();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void onCancelClicked()
    {
        SceneManager.LoadScene(PrevSceneName);
    }


    void newQuiz()
    {
        // Integer Range excludes its upper bound, so each factor is 1 to 9 and the answer is at
        // most 81; for 3 and 7 the correct button reads 21.
        first = UnityEngine.Random.Range(1, 10);
        second = UnityEngine.Random.Range(1, 10);

        ans = first * second;

        // Chooses which of the tagged answer buttons, in FindGameObjectsWithTag order, gets the
        // correct value; the value is 0 to 10, and the other buttons get random numbers from 1 to
        // 99.
        correctIndex = UnityEngine.Random.Range(0, 11);

        Text txtQuestion = GameObject.Find("txtQuestion").GetComponent<Text>();
        txtQuestion.text = "" + first + " x " + second + " = ?";

        GameObject[] answerObjList = GameObject.FindGameObjectsWithTag("answer");
        int i = 0;
        foreach (GameObject ansObj in answerObjList)
        {           
            Button btn = ansObj.GetComponent<Button>();
            if (i == correctIndex)
            {
                btn.GetComponentInChildren<Text>().text = string.Empty + ans;                
            }
            else
            {
                btn.GetComponentInChildren<Text>().text = string.Empty + UnityEngine.Random.Range(1, 100);
            }

            btn.onClick.AddListener(() => { onAnswerButtonClick(btn); });
            ++i;
        }       
    }

    public void onAnswerButtonClick(Button btn)
    {
        // Compares the button's label text with the answer as a string, so the check relies on the
        // label written in newQuiz.
        if (btn.GetComponentInChildren<Text>().text == string.Empty+ans)
        {
            Debug.Log("Correct!");
            Application.OpenURL(NavigateToURL);
        }
        else
        {
            Debug.Log("Wrong!");
        }

        // Runs after both outcomes, so a wrong answer also leaves the gate instead of offering a
        // retry.
        onCancelClicked();
    }
}
