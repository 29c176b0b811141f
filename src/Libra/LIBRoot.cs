using System.Collections.Generic;
using Libra.Unity;
using UnityEngine;

namespace Libra
{
	/// <summary>
	/// The object stack of the game: the last activated object is the top and has the focus.
	/// Each frame it pumps the network and ticks the live objects.
	/// </summary>
	public class LIBRoot : MonoBehaviour
	{
		private readonly List<LIBObj> m_Objs = new List<LIBObj>();

		protected virtual void Start()
		{
			DontDestroyOnLoad(gameObject);
		}

		protected virtual void Update()
		{
			NetworkManager.GetHandler().Update();
			foreach (LIBObj obj in m_Objs.ToArray())
			{
				if (obj.IsCreate())
				{
					obj.DoUpdate();
				}
			}
		}

		/// <summary>
		/// An object already on the stack is left as it is.
		/// </summary>
		public void ActiveObj(LIBObj obj)
		{
			if (obj.IsCreate())
			{
				return;
			}
			LIBObj top = Top();
			if (top != null && top.HasFocus)
			{
				top.SetFocus(false);
			}
			m_Objs.Add(obj);
			obj.DoCreate(this);
			Refresh();
		}

		public void CancelObj(LIBObj obj)
		{
			if (!m_Objs.Remove(obj))
			{
				return;
			}
			obj.DoDestroy();
			Refresh();
		}

		/// <summary>
		/// Closes every object, top first, then activates the new main object.
		/// </summary>
		public void SetMainLoop(LIBObj obj)
		{
			while (m_Objs.Count > 0)
			{
				LIBObj top = Top();
				m_Objs.RemoveAt(m_Objs.Count - 1);
				top.DoDestroy();
			}
			ActiveObj(obj);
		}

		/// <summary>
		/// Closes the object on top of the stack.
		/// </summary>
		public void CancelTopUI()
		{
			LIBObj top = Top();
			if (top != null)
			{
				CancelObj(top);
			}
		}

		public AlertDialogBuilder BuildAlertDialog()
		{
			return new AlertDialogBuilder(this);
		}

		public MsgBoxBuilder BuildMsgBox()
		{
			return new MsgBoxBuilder();
		}

		private LIBObj Top()
		{
			return m_Objs.Count > 0 ? m_Objs[m_Objs.Count - 1] : null;
		}

		/// <summary>
		/// Gives the focus to the top alone, and shows the objects down to the first screen while hiding those beneath it.
		/// </summary>
		private void Refresh()
		{
			foreach (LIBObj obj in m_Objs.ToArray())
			{
				if (obj != Top() && obj.HasFocus)
				{
					obj.SetFocus(false);
				}
			}
			LIBObj top = Top();
			if (top != null && !top.HasFocus)
			{
				top.SetFocus(true);
			}
			bool covered = false;
			for (int i = m_Objs.Count - 1; i >= 0; i--)
			{
				LIBUIObj ui = m_Objs[i] as LIBUIObj;
				if (ui == null)
				{
					continue;
				}
				ui.SetVisible(!covered);
				if (!ui.IsPop())
				{
					covered = true;
				}
			}
		}
	}
}
