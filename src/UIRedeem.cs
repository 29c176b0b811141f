/*
 * Collects a redeem code and passes it to submitRedeemCode when OK is pressed. Codes under eight
 * characters show an error text instead, and the error hides again when the input changes.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Libra.Unity.UI;
using DG.Tweening;
using Mono.Xml;


public class UIRedeem : MonoBehaviour
{
    public delegate void SubmitRedeemCode(string codeString);

    public InputField mInputField;
    public Button okBtn;
    public Text errorInfoTxt;
    public SubmitRedeemCode submitRedeemCode;

    void Start()
    {
        if (errorInfoTxt.gameObject != null)
            errorInfoTxt.gameObject.SetActive(false);
        okBtn.onClick.AddListener (delegate() {
            // "ABCD1234" (8 characters) is submitted, while "ABC123" shows the error. Nothing
            // happens if no handler is set.
            if (mInputField.text.Length >= 8)
            {
                if (submitRedeemCode != null)
                    submitRedeemCode(mInputField.text);
            }
            else
            {
                ActiveErrorText(true);
            }
        });

        mInputField.onValueChanged.AddListener (delegate(string a)
        {
            if (errorInfoTxt.gameObject.activeSelf)
                ActiveErrorText (false);
        });
    }

    public void ActiveErrorText(bool _value)
    {
        errorInfoTxt.gameObject.SetActive(_value);
    }
}
