/*
 * Holds one saved account's login fields and role list, and writes them to or reads them from a
 * binary stream in a fixed order. Read and Write must stay exact mirrors: eight strings, the
 * server id, then a count followed by that many content/serverid pairs. Equality looks at Id
 * alone, so two records with the same Id are equal whatever their other fields hold.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class AccountRecord
{
    public string Id = "0" ;
    public string Name = string.Empty;
    public string Password = string.Empty;
    public string GameId = string.Empty;
    public string DeviceId = string.Empty;
    public string OtherId = string.Empty;
    public string Token = string.Empty;
    public string Signature = string.Empty;
    public int ServerId;
    public List<FrRepAccount.RoleInfo> RoleInfoList = new List<FrRepAccount.RoleInfo>();

    public void Read(BinaryReader br)
    {
        Id = br.ReadString();
        Name = br.ReadString();
        Password = br.ReadString();
        GameId = br.ReadString();
        DeviceId = br.ReadString();
        OtherId = br.ReadString();
        Token = br.ReadString();
        Signature = br.ReadString();
        ServerId = br.ReadInt32();
        // Clearing first means reading into a reused record replaces its roles instead of
        // appending to them.
        RoleInfoList.Clear();
        int count = br.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            FrRepAccount.RoleInfo roleInfo = new FrRepAccount.RoleInfo();
            roleInfo.content = br.ReadString();
            roleInfo.serverid = br.ReadInt32();
            RoleInfoList.Add(roleInfo);
        }
    }

    public void Write(BinaryWriter bw)
    {
        bw.Write(Id);
        bw.Write(Name);
        bw.Write(Password);
        bw.Write(GameId);
        bw.Write(DeviceId);
        bw.Write(OtherId);
        bw.Write(Token);
        bw.Write(Signature);
        bw.Write(ServerId);
        int count = RoleInfoList.Count;
        bw.Write(count);
        for (int i = 0; i < count; i++)
        {
            bw.Write(RoleInfoList[i].content);
            bw.Write(RoleInfoList[i].serverid);
        }
    }

    public override bool Equals(object obj)
    {
        if (obj is AccountRecord)
        {
            AccountRecord record = (AccountRecord)obj;
            if (record.Id.Equals(Id))
            {
                return true;
            }
        }
        return false;
    }
}
