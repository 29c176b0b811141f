// Stand-in for the uLua/SimpleFramework plug-in: builds the Lua runtime (NLua) that the game's
// scripts run on, starting with the script "Main".
namespace SimpleFramework
{
	public static class GlobalGenerator
	{
		private static LuaScriptMgr s_LuaManager;

		internal static LuaScriptMgr luaManager
		{
			get { return s_LuaManager; }
		}

		public static void Build()
		{
			if (s_LuaManager == null)
			{
				s_LuaManager = new LuaScriptMgr();
				s_LuaManager.DoFile("Main");
			}
		}

		public static bool IsBuild()
		{
			return s_LuaManager != null;
		}

		public static bool IsLuaInitialized()
		{
			return s_LuaManager != null;
		}
	}
}
