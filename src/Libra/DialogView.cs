using UnityEngine.UI;

namespace Libra
{
	/// <summary>
	/// How a dialog looks: OnShow builds its UI from the builder's texts, OnCancel removes it.
	/// The buttons report through HandlePositiveBtn (1) and HandleNegativeBtn (0).
	/// </summary>
	public abstract class DialogView
	{
		private AlertDialogBuilder m_Dialog;

		protected virtual void OnShow()
		{
		}

		protected virtual void OnCancel()
		{
		}

		protected string GetTitle()
		{
			return m_Dialog.Title;
		}

		protected string GetMessage()
		{
			return m_Dialog.Message;
		}

		protected string GetPositiveBtnName()
		{
			return m_Dialog.PositiveBtn;
		}

		protected string GetNagetiveBtnName()
		{
			return m_Dialog.NagetiveBtn;
		}

		protected object GetParam()
		{
			return m_Dialog.Param;
		}

		protected void HandlePositiveBtn()
		{
			m_Dialog.Click(1);
		}

		protected void HandleNegativeBtn()
		{
			m_Dialog.Click(0);
		}

		/// <summary>
		/// Shows the positive or negative button with its label and wires it to its handler; an empty label hides it.
		/// </summary>
		protected void SetupButton(Button button, bool positive)
		{
			string label = positive ? GetPositiveBtnName() : GetNagetiveBtnName();
			button.gameObject.SetActive(!string.IsNullOrEmpty(label));
			Text text = button.GetComponentInChildren<Text>();
			if (text != null)
			{
				text.text = label;
			}
			button.onClick.RemoveAllListeners();
			if (positive)
			{
				button.onClick.AddListener(HandlePositiveBtn);
			}
			else
			{
				button.onClick.AddListener(HandleNegativeBtn);
			}
		}

		internal void Show(AlertDialogBuilder dialog)
		{
			m_Dialog = dialog;
			OnShow();
		}

		internal void Cancel()
		{
			OnCancel();
		}
	}
}
