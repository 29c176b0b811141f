-- The account server's addresses, and the role report to it.
ConstantData = {}

local accountServer = "http://account.legend-game.example"

function ConstantData.getServerAddress()
	return accountServer
end

function ConstantData.getServerListAddress()
	return accountServer .. "/ServerList"
end

function ConstantData.uploadRoleInfo(gameid, uid, serverid, content)
	LIBWWW.MakeWWW(accountServer .. "/UploadRoleInfo?gameId=" .. gameid .. "&uid=" .. uid .. "&serverId=" .. math.tointeger(serverid) .. "&content=" .. content, function(www) end)
end
