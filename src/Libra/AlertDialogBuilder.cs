/*
 * Gathers a dialog's texts, view, id, click listener and parameter through chained setters, then
 * Launch puts the builder on its LIBRoot's stack. When the root creates it, OnCreate hands the
 * builder to the view, which reads the texts through the internal getters. Destroying it lets the
 * view remove its UI. The view's buttons call Click, which sends the button index and dialog id to
 * the listener.
 */
using System;

namespace Libra
{
	/// <summary>
	/// Fluent setup of a dialog; Launch puts it on the root's stack, where its view shows it.
	/// Button 1 is the positive button and 0 the negative one.
	/// </summary>
	public class AlertDialogBuilder : AlertDialog
	{
		private readonly LIBRoot m_Launcher;
		private string m_Title = string.Empty;
		private string m_Message = string.Empty;
		private string m_PositiveBtn = string.Empty;
		private string m_NagetiveBtn = string.Empty;
		private DialogView m_View;
		/// <summary>
		/// Stays -1 when SetDialogId is not called, and the listener receives it unchanged.
		/// </summary>
		private int m_DialogId = -1;
		private Action<AlertDialog, byte, int> m_ClickListener;
		private object m_Param;

		internal AlertDialogBuilder(LIBRoot root)
		{
			m_Launcher = root;
		}

		internal string Title
		{
			get { return m_Title; }
		}

		internal string Message
		{
			get { return m_Message; }
		}

		internal string PositiveBtn
		{
			get { return m_PositiveBtn; }
		}

		internal string NagetiveBtn
		{
			get { return m_NagetiveBtn; }
		}

		internal object Param
		{
			get { return m_Param; }
		}

		public AlertDialogBuilder SetTitle(string title)
		{
			m_Title = title;
			return this;
		}

		public AlertDialogBuilder SetMessage(string message)
		{
			m_Message = message;
			return this;
		}

		public AlertDialogBuilder SetPositiveBtn(string name)
		{
			m_PositiveBtn = name;
			return this;
		}

		public AlertDialogBuilder SetNagetiveBtn(string name)
		{
			m_NagetiveBtn = name;
			return this;
		}

		public AlertDialogBuilder SetView(DialogView view)
		{
			m_View = view;
			return this;
		}

		public AlertDialogBuilder SetDialogId(int dialogId)
		{
			m_DialogId = dialogId;
			return this;
		}

		public AlertDialogBuilder SetClickListener(Action<AlertDialog, byte, int> listener)
		{
			m_ClickListener = listener;
			return this;
		}

		public AlertDialogBuilder SetParam(object param)
		{
			m_Param = param;
			return this;
		}

		/// <summary>
		/// Call the setters first, because the view reads them as soon as the root creates the
		/// dialog. A second Launch while it is open is ignored by ActiveObj.
		/// </summary>
		public void Launch()
		{
			m_Launcher.ActiveObj(this);
		}

		protected override void OnCreate()
		{
			base.OnCreate();
			// Without a view the dialog sits on the stack with nothing drawn.
			if (m_View != null)
			{
				m_View.Show(this);
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			if (m_View != null)
			{
				m_View.Cancel();
			}
		}

		/// <summary>
		/// A dialog without a listener closes on any button; a closed dialog ignores further clicks.
		/// </summary>
		internal void Click(byte whichBtn)
		{
			if (!IsCreate())
			{
				return;
			}
			if (m_ClickListener != null)
			{
				// With a listener the dialog stays open; the listener closes it by calling Cancel
				// on the dialog it is given.
				m_ClickListener(this, whichBtn, m_DialogId);
			}
			else
			{
				Cancel();
			}
		}
	}
}
