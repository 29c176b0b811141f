/*
 * Keeps the locally remembered accounts, keyed by their string Id, plus the one that logged in
 * last, and persists both through a binary stream. SetLoginAccount records a login, first
 * converting a server reply when it is given one. InitProfileByNative and SaveProfileToNative
 * share one layout: a flag for whether a last account exists, that record, a count, then each
 * stored record. After SetLoginAccount the last-login reference and its dictionary entry are the
 * same object, but loading creates separate instances for them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
public class FrAccount  {
    AccountRecord m_LastLoginAccount;

    /// <summary>
    /// 返回当前的账号信息
    /// </summary>
    public AccountRecord LastLoginAccount
    {
        get
        {
            return m_LastLoginAccount;
        }
    }

    /// <summary>
    /// 账号列表
    /// </summary>
    Dictionary<string, AccountRecord> m_AccountDic = new Dictionary<string, AccountRecord>();
    /// <summary>
    /// Builds a new list on every access, so adding to or removing from it leaves the stored set
    /// unchanged; order follows the dictionary's enumeration.
    /// </summary>
    public List<AccountRecord> AccountList
    {
        get
        {
            List<AccountRecord> lsAccount = new List<AccountRecord>();
            foreach(KeyValuePair<string,AccountRecord> kvp in m_AccountDic)
            {
                lsAccount.Add(kvp.Value);
            }

            return lsAccount;
        }
    }
    /// <summary>
    /// 根据账号查找
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public AccountRecord GetAccountByName(string name)
    {
        // Linear search over a fresh copy; the first record whose Name matches exactly wins, else
        // null. Name is filled from the email in SetLoginAccount.
        foreach(AccountRecord ar in AccountList)
        {
            if(ar.Name.Equals(name))
            {
                return ar;
            }
        }
        return null;
    }
    /// <summary>
    /// 获得快速创建的账户（一个账户只存在1个）
    /// </summary>
    /// <returns></returns>
    public AccountRecord GetQuickStartAccount()
    {
            foreach (AccountRecord ar in AccountList)
            {
                // A null or empty password marks a quick-start account, and the first such record
                // found is returned.
                if (string.IsNullOrEmpty(ar.Password))
                {
                    return ar;
                }
            }
        return null;
    }

    /// <summary>
    /// 从本地初始化
    /// </summary>
    /// <param name="br"></param>
    public void InitProfileByNative(BinaryReader br)
    {
        // Only the dictionary is cleared, so if the stream's flag is false the previous last-login
        // reference survives the load.
        m_AccountDic.Clear();

        if (br.ReadBoolean())
        {
            m_LastLoginAccount = new AccountRecord();
            m_LastLoginAccount.Read(br);
        }

        int count = br.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            AccountRecord ar = new AccountRecord();
            ar.Read(br);
            // Dictionary.Add throws on a repeated Id, so a stream holding two records with the
            // same Id stops loading part way through.
            m_AccountDic.Add(ar.Id, ar);
        }
    }
    /// <summary>
    /// 保存账户信息
    /// </summary>
    /// <param name="bw"></param>
    public void SaveProfileToNative(BinaryWriter bw)
    {
        if (bw != null)
        {
            // The flag precedes the record so InitProfileByNative knows whether a record follows.
            bw.Write(m_LastLoginAccount != null);
            if (m_LastLoginAccount != null)
            {
                m_LastLoginAccount.Write(bw);
            }
            bw.Write(m_AccountDic.Count);
            foreach (KeyValuePair<string, AccountRecord> kvp in m_AccountDic)
            {
                kvp.Value.Write(bw);
            }
        }
    }
    /// <summary>
    /// 设置最后登陆账户
    /// </summary>
    /// <param name="repAccount"></param>
    public void SetLoginAccount(FrRepAccount repAccount)
    {
        AccountRecord ar = new AccountRecord();
        // Numeric ids become strings by concatenation, e.g. id 123 gives "123", the form used as
        // the dictionary key.
        ar.Id = string.Empty + repAccount.getId();
        ar.Name = repAccount.getEmail();
        ar.Password = repAccount.getPwd();
        ar.GameId = string.Empty + repAccount.getGameId();
        ar.DeviceId = repAccount.getDeviceId();
        ar.OtherId = repAccount.getOtherId();
        ar.Token = repAccount.getToken();
        ar.Signature = repAccount.getSignature();
        ar.ServerId = repAccount.getServerId();
        // The reply's list is assigned by reference, so the record and the reply share the same
        // role list.
        ar.RoleInfoList = repAccount.getRoleInfoList();
        SetLoginAccount(ar);
    }
    /// <summary>
    /// 设置最后登陆账户
    /// </summary>
    /// <param name="ar"></param>
    public void SetLoginAccount(AccountRecord ar)
    {
        m_LastLoginAccount = ar;
        // An existing entry with the same Id is replaced, keeping one record per Id holding the
        // latest login data.
        if (!m_AccountDic.ContainsKey(m_LastLoginAccount.Id))
        {
            m_AccountDic.Add(m_LastLoginAccount.Id, m_LastLoginAccount);
        }
        else
        {
            m_AccountDic[m_LastLoginAccount.Id] = m_LastLoginAccount;
        }
    }
    /// <summary>
    /// 删除账户
    /// </summary>
    /// <param name="account"></param>
    public void DeleteAccount(AccountRecord account)
    {
        // Removal matches by Id only. Afterwards the last-login slot moves to whichever account
        // the dictionary enumerates first, or to null when none remain, even when the deleted
        // account was not the last login.
        if (m_AccountDic.ContainsKey(account.Id))
        {
            m_AccountDic.Remove(account.Id);
            if (m_AccountDic.Count > 0)
            {
                var enumerator = m_AccountDic.Values.GetEnumerator();
                enumerator.MoveNext();
                m_LastLoginAccount = enumerator.Current;
            }
            else
            {
                m_LastLoginAccount = null;
            }
        }
    }
}
