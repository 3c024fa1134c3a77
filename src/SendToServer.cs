using UnityEngine;
using System.Collections;

public class SendToServer : Singleton<SendToServer>
{
    // Private
    private CheckForm _olderScript;
    private CheckForm _youngerScript;
    private bool _older;

    // Public
    // The entry page that SendDetails posts to.
    public string serverUrl = "https://agency.example/lib/bnvrz.php";

    public void init()
    {
        // Needs objects named "FormOlder" and "FormYounger" with CheckForm.
        _olderScript = GameObject.Find("FormOlder").gameObject.GetComponent<CheckForm>();
        _youngerScript = GameObject.Find("FormYounger").gameObject.GetComponent<CheckForm>();
    }

    // Send the details from the form to a receiving web link which writes it into a local database on the server. This is then read into an e-mail
    // for retailers. Server-side work.
    public void SendDetails()
    {
        string olderThan15;

        if (Singleton<GameDetails>.Instance.olderThan15)
        {
            // Flags are sent as "1" or "0" strings.
            olderThan15 = "1";
            _older = true; // Used for sending information back to the right form.
        }
        else
        {
            olderThan15 = "0";
            _older = false;
        }

        string comms;

        if (Singleton<GameDetails>.Instance.comms)
        {
            comms = "1";
        }
        else
        {
            comms = "0";
        }

        string waltonsTerms;
        if (Singleton<GameDetails>.Instance.waltonsTerms)
        {
            waltonsTerms = "1";
        }
        else
        {
            waltonsTerms = "0";
        }

        string butterflyTerms;
        if(Singleton<GameDetails>.Instance.butterflyTerms)
        {
            butterflyTerms = "1";
        }
        else
        { 
            butterflyTerms = "0";
        }

        // Form the data that will be sent. Use plain strings
        WWWForm form = new WWWForm();
        form.AddField("Name", Singleton<GameDetails>.Instance.userName);
        form.AddField("eMail", Singleton<GameDetails>.Instance.userEmail);
        form.AddField("Mobile", Singleton<GameDetails>.Instance.mobileNumber);
        form.AddField("Older15", olderThan15);
        form.AddField("Comms", comms);
        form.AddField("WaltonsTerms", waltonsTerms);
        // The receipt is sent under the field name "Butterfly".
        form.AddField("Butterfly", Singleton<GameDetails>.Instance.receipt);
        form.AddField("ButterflyTerms", butterflyTerms);

        // Send the data to the destination server and wait for a reply
        WWW hs_post = new WWW(serverUrl, form);
        Debug.Log("**** Before Yield");
        // StartCoroutine needs this component to be active.
        StartCoroutine(HandleResponse(hs_post));

    }

    // Wait for the response from the server to check if the saving was successful or if an error occurred.
    IEnumerator HandleResponse(WWW httpRequest)
    {
        // Yielding a WWW waits until the request ends.
        yield return httpRequest;
        Debug.Log("*** Reply from server: " + httpRequest.text);
        Debug.Log("*** Errors from server: " + httpRequest.error);
        // Only an exact body of "1" counts as success; any other reply, including a failed
        // request, is treated as an error.
        if(httpRequest.text == "1")
        {
            Singleton<GameDetails>.Instance.SubmissionSuccess();
        }
        else
        {
            Debug.Log("*** In error.");
            if(_older)
            {
                Debug.Log("*** Older.");
                _olderScript.NetworkError();
            }
            else
            {
                Debug.Log("*** Younger.");
                _youngerScript.NetworkError();
            }

        }
    }
}
