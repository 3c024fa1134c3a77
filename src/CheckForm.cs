using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On each entry form ("FormOlder", "FormYounger"): checks the fields when submit is pressed and
/// hands them to GameDetails.
/// </summary>
public class CheckForm : MonoBehaviour
{
    // Set in the Inspector
    [SerializeField]
    private InputField _nameField;
    [SerializeField]
    private InputField _emailField;
    [SerializeField]
    private InputField _mobileField;
    [SerializeField]
    private InputField _receiptField;
    [SerializeField]
    private Toggle _commsToggle;
    [SerializeField]
    private Toggle _waltonsTermsToggle;
    [SerializeField]
    private Toggle _butterflyTermsToggle;
    [SerializeField]
    private Text _message;

    // Called by the form's submit button.
    public void SubmitClicked()
    {
        if (_nameField.text == string.Empty || _emailField.text == string.Empty)
        {
            _message.text = "Please enter your name and e-mail.";
            return;
        }

        // olderThan15 is already set by ScreenController when the form is chosen.
        Singleton<GameDetails>.Instance.userName = _nameField.text;
        Singleton<GameDetails>.Instance.userEmail = _emailField.text;
        Singleton<GameDetails>.Instance.mobileNumber = _mobileField.text;
        Singleton<GameDetails>.Instance.receipt = _receiptField.text;
        Singleton<GameDetails>.Instance.comms = _commsToggle.isOn;
        Singleton<GameDetails>.Instance.waltonsTerms = _waltonsTermsToggle.isOn;
        Singleton<GameDetails>.Instance.butterflyTerms = _butterflyTermsToggle.isOn;
        Singleton<GameDetails>.Instance.submitInfo();
    }

    // The server did not take the entry.
    public void NetworkError()
    {
        _message.text = "Your entry could not be sent. Please check your connection and try again.";
    }
}
