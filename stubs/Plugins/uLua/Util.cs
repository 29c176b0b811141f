// Stand-in for the uLua/SimpleFramework plug-in: calls a function of a Lua module table.
namespace SimpleFramework
{
	public static class Util
	{
		public static object[] CallMethod(string module, string func, params object[] args)
		{
			return GlobalGenerator.luaManager.CallLuaFunction(module + "." + func, args);
		}
	}
}
