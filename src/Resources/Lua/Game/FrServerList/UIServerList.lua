-- The server list: the servers the server-list address gives for this account, one button each,
-- and the way back to the login. A server under maintenance says until when.
UIServerList = {}
local this = UIServerList

function UIServerList.LaunchServerList(version, gameid, uid, deviceId, manager)
	this.manager = manager
	local url = ConstantData.getServerListAddress() .. "?version=" .. version .. "&gameId=" .. gameid .. "&uid=" .. uid .. "&deviceId=" .. deviceId
	LIBWWW.MakeWWW(url, function(www)
		if this.manager == manager then
			this.Show(Json.decode(www.text))
		end
	end)
end

function UIServerList.Show(reply)
	local manager = this.manager
	if reply.needNewVersion then
		manager:NeedNewVersion()
		return
	end
	local panel = GameObject.Instantiate(Resources.Load("UI/Login/UIServerList"))
	this.panel = panel
	local template = panel.transform:Find("Item").gameObject
	for i, server in ipairs(reply.servers) do
		local item = GameObject.Instantiate(template)
		item.name = "Server" .. i
		item.transform:SetParent(template.transform.parent, false)
		item:SetActive(true)
		item.transform:Find("Name"):GetComponent("Text").text = server.name
		item.transform:Find("State"):GetComponent("Text").text = server.maintenance ~= "" and ("维护中 " .. server.maintenance) or "畅通"
		item:GetComponent("Button").onClick:AddListener(function()
			if server.maintenance ~= "" then
				manager:OnSelectedServerMaintenance(server.maintenance)
			else
				manager:OnDecideServerRegion(server)
			end
		end)
	end
	panel.transform:Find("BackBtn"):GetComponent("Button").onClick:AddListener(function()
		manager:BackToLogin()
	end)
end

function UIServerList.DestroyServerList()
	if this.panel ~= nil then
		GameObject.Destroy(this.panel)
	end
	this.panel = nil
	this.manager = nil
end
