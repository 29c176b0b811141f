-- The login plug-in: sign-in through the device's platform (Game Center), whose proof the account
-- server checks; the account goes back to the manager.
FrLoginUI = {}
local this = FrLoginUI

function FrLoginUI.LaunchOtherPlatform(manager, ignoreIfAccountExist)
	this.manager = manager
	manager:OnLaunchOtherPlatform("game_center")
end

function FrLoginUI.NotifyOtherPlatformData(resultId, platformName, param)
	local manager = this.manager
	if resultId ~= 0 or manager == nil then
		return
	end
	local url = ConstantData.getServerAddress() .. "/OtherLogin?p=" .. platformName .. "&gameId=" .. manager:GetGameId()
		.. "&deviceId=" .. manager:GetDeviceId() .. "&params=" .. param
	LIBWWW.MakeWWW(url, function(www)
		local reply = Json.decode(www.text)
		if reply[1].code ~= 0 or this.manager ~= manager then
			return
		end
		local account = reply[2]
		manager:OnLoginSuccessfully({
			id = string.format("%d", account.id), name = account.name, signature = account.signature,
			token = account.token, otherId = account.otherId, deviceId = account.deviceId, email = account.email,
			serverId = account.serverId, roleInfo = Json.decode(account.roleInfo), serversId = {}, accountJson = www.text })
	end)
end

function FrLoginUI.DestroyLoginSystem()
	this.manager = nil
end
