// Stand-in for the uLua/SimpleFramework plug-in: the Lua state, handed on to NLua. Scripts are the
// text assets under Resources/Lua/ (require finds them there too); Lua code reaches the .NET types
// through import.
using System.IO;
using System.Text;
using NLua;
using UnityEngine;

namespace SimpleFramework
{
	public class LuaScriptMgr
	{
		private readonly Lua m_Lua = new Lua();

		public LuaScriptMgr()
		{
			m_Lua.State.Encoding = Encoding.UTF8;
			m_Lua.LoadCLRPackage();
			m_Lua["package.path"] = Path.Combine(Resources.root, "Lua", "?.lua");
		}

		public object[] DoFile(string fileName)
		{
			TextAsset script = Resources.Load<TextAsset>("Lua/" + fileName);
			return m_Lua.DoString(script.text, fileName);
		}

		public object[] CallLuaFunction(string name, params object[] args)
		{
			LuaFunction function = m_Lua.GetFunction(name);
			return function == null ? null : function.Call(args);
		}
	}
}
