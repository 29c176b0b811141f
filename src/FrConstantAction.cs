/*
 * Static bridge from C# to the Lua "ConstantData" module. Each wrapper forwards its arguments
 * through Util.CallMethod and, where a value is returned, casts element 0 of the result to string.
 * TransferTable turns Lua tables into Dictionary and List objects for C# callers such as
 * LoginManager and ServerListManager.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;
using SimpleFramework;


public class FrConstantAction
{
    public static string GetServerAddress()
	{
		return (string)Util.CallMethod("ConstantData", "getServerAddress")[0];
	}
	
	public static void UpdateRoleInfo(string  gameid, string uid, int serverid, string content)
	{
		Util.CallMethod("ConstantData", "uploadRoleInfo",gameid,uid,serverid,content);
	}

	public static void InitPassword(string deviceId, string pwd)
	{
		Util.CallMethod("ConstantData", "initPassword",deviceId,pwd);
	}

	public static string GetInitPasswordUrl(string deviceId , string pwd)
	{
		return (string)Util.CallMethod("ConstantData", "GetInitPasswordUrl",deviceId,pwd)[0];
	}

	/// <summary>
	/// Converts the table recursively, so nested tables become nested dictionaries or lists.
	/// Entries with string keys go into the dictionary, and all others go into the list in key
	/// enumeration order. It returns the dictionary if any string key exists, and the list entries
	/// are then dropped. Otherwise it returns the list, or null for an empty table.
	/// </summary>
	public static object TransferTable(LuaTable table)
	{	
        Dictionary<string,object> dic = new Dictionary<string,object>();
    	List<object> list = new List<object>();
        foreach (object key in table.Keys) {
            object value = table[key];
            if(value is LuaTable)
            {
            	value = TransferTable((LuaTable)value);
            }
            if(key is string)
            {
            	// Whole-number doubles become int so callers can unbox them with (int). For
            	// example, 7.0 becomes 7, while 7.5 stays a double. This applies only to
            	// string-keyed values, so list entries keep their Lua doubles.
            	if (value is double)
		        {
		            double d = (double)value;
		            double i = (int)d;
		            if (d == i)
		            {
		            	value = (int)d;
		            }
		        }
            	dic.Add((string)key,value);
            }else
            {
            	list.Add(value);
            }
        }
        if(dic.Count>0)
        {
        	return dic;
        }

        if(list.Count>0)
        {
        	return list;
        }

        return null;
	}
}
