// Stand-in for the QuickSDK channel SDK: sign-in gives the user that the LEGEND_USER setting names
// (default "player1") with a token the account server can check (LEGEND_TOKEN replaces it); the
// channel's floating menu (object "QuickSDK") offers logout and switch account; logout, switch,
// exit and the role reports are recorded in calls.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace quicksdk
{
	public class QuickSDK
	{
		private static QuickSDK s_Instance;

		private QuickSDKListener m_Listener;

		private GameObject m_Menu;

		public readonly List<string> calls = new List<string>();

		public static QuickSDK getInstance()
		{
			if (s_Instance == null)
			{
				s_Instance = new QuickSDK();
			}
			return s_Instance;
		}

		/// <summary>
		/// The token the channel gives the user; its servers check it against the user id.
		/// </summary>
		public static string Sign(string uid)
		{
			return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes("quicksdk:" + uid))).ToLowerInvariant();
		}

		private static UserInfo User()
		{
			UserInfo user = new UserInfo();
			user.uid = Environment.GetEnvironmentVariable("LEGEND_USER") ?? "player1";
			user.token = Environment.GetEnvironmentVariable("LEGEND_TOKEN") ?? Sign(user.uid);
			return user;
		}

		public void setListener(QuickSDKListener listener)
		{
			m_Listener = listener;
		}

		/// <summary>
		/// Answers on the next frame, as the channel's sign-in screen does, and shows the floating menu.
		/// </summary>
		public void login()
		{
			calls.Add("login");
			Later(() =>
			{
				ShowMenu(true);
				m_Listener.onLoginSuccess(User());
			});
		}

		public void logout()
		{
			calls.Add("logout");
			ShowMenu(false);
			m_Listener.onLogoutSuccess();
		}

		public void switchAccount()
		{
			calls.Add("switchAccount");
			m_Listener.onSwitchAccountSuccess(User());
		}

		public void enterGame(GameRoleInfo info)
		{
			calls.Add("enterGame " + info.gameRoleID + " " + info.gameRoleName + " " + info.gameRoleLevel);
		}

		public void createRole(GameRoleInfo info)
		{
			calls.Add("createRole " + info.gameRoleID + " " + info.gameRoleName);
		}

		public void updateRole(GameRoleInfo info)
		{
			calls.Add("updateRole " + info.gameRoleID + " " + info.gameRoleLevel);
		}

		public void exitGame()
		{
			calls.Add("exitGame");
		}

		private void ShowMenu(bool show)
		{
			if (m_Menu == null)
			{
				m_Menu = new GameObject("QuickSDK");
				UnityEngine.Object.DontDestroyOnLoad(m_Menu);
				MenuButton("Logout", logout);
				MenuButton("SwitchAccount", switchAccount);
			}
			m_Menu.SetActive(show);
		}

		private void MenuButton(string name, Action action)
		{
			GameObject go = new GameObject(name);
			go.transform.SetParent(m_Menu.transform, false);
			go.AddComponent<Button>().onClick.AddListener(() => action());
		}

		private void Later(Action action)
		{
			GameObject go = new GameObject("QuickSDKAnswer");
			go.AddComponent<Answer>().action = action;
		}

		private class Answer : MonoBehaviour
		{
			public Action action;

			void Update()
			{
				Destroy(gameObject);
				action();
			}
		}
	}
}
