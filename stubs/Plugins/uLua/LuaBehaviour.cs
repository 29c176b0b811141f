// Stand-in for the uLua/SimpleFramework plug-in: a component whose behaviour is the Lua table
// named like its game object.
using UnityEngine;

namespace SimpleFramework
{
	public class LuaBehaviour : MonoBehaviour
	{
		protected bool initialize
		{
			get { return GlobalGenerator.IsLuaInitialized(); }
		}

		protected LuaScriptMgr LuaManager
		{
			get { return GlobalGenerator.luaManager; }
		}

		protected object[] CallMethod(string func, params object[] args)
		{
			if (!initialize)
			{
				return null;
			}
			return Util.CallMethod(name, func, args);
		}
	}
}
