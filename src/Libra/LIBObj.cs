using UnityEngine.Events;

namespace Libra
{
	/// <summary>
	/// An object on LIBRoot's stack: created by ActiveObj, ticked every frame while it lives, told when
	/// it becomes or stops being the top of the stack, and destroyed by CancelObj, Finish or a main-loop swap.
	/// </summary>
	public class LIBObj
	{
		private LIBRoot m_Root;
		private bool m_Create;
		private bool m_Focus;

		public UnityAction onObjDestroy { get; set; }

		public bool IsCreate()
		{
			return m_Create;
		}

		internal LIBRoot Root
		{
			get { return m_Root; }
		}

		internal bool HasFocus
		{
			get { return m_Focus; }
		}

		protected virtual void OnCreate()
		{
		}

		protected virtual void OnDestroy()
		{
		}

		protected virtual void OnUpdate()
		{
		}

		protected virtual void OnGetFocus()
		{
		}

		protected virtual void OnLoseFocus()
		{
		}

		protected virtual void Finish()
		{
			if (m_Root != null)
			{
				m_Root.CancelObj(this);
			}
		}

		internal void DoCreate(LIBRoot root)
		{
			m_Root = root;
			m_Create = true;
			OnCreate();
		}

		/// <summary>
		/// onObjDestroy runs after OnDestroy, so a callback that opens the next screen finds this one closed.
		/// </summary>
		internal void DoDestroy()
		{
			m_Create = false;
			m_Focus = false;
			OnDestroy();
			if (onObjDestroy != null)
			{
				onObjDestroy();
			}
		}

		internal void DoUpdate()
		{
			OnUpdate();
		}

		internal void SetFocus(bool focus)
		{
			m_Focus = focus;
			if (focus)
			{
				OnGetFocus();
			}
			else
			{
				OnLoseFocus();
			}
		}
	}
}
