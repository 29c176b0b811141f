/*
 * Holds eight optional fields and serializes them to and from a GByteBuf. Every setter stores its
 * value and marks a fixed field number from 1 to 8, null and zero included, and the Has methods
 * report those marks. write puts the stamps first and then each marked field in ascending number
 * order, and read must consume them in that same order. copyfrom clones another instance by
 * writing it into a fresh buffer and reading it back, while Replace1 and Replace2 merge only the
 * fields marked on another instance.
 */
using System;
using System.Collections.Generic;
namespace com.tellaren.legend.net.protocol{

public class PRaidBoss : g.net.GProtocolClass {
    /// <summary>
    /// uuid
    /// </summary>
    private string _id;
    /// <summary>
    /// 任务Id
    /// </summary>
    private int _raidId;
    /// <summary>
    /// 总伤血
    /// </summary>
    private int _totalDamage;
    /// <summary>
    /// 发现者Id
    /// </summary>
    private sbyte[] _discovererId;
    /// <summary>
    /// 发现者名称
    /// </summary>
    private string _discovererName;
    /// <summary>
    /// 玩家数量
    /// </summary>
    private int _playerNum;
    /// <summary>
    /// 死亡时间
    /// </summary>
    private DateTime _deadTime;
    /// <summary>
    /// 创建时间
    /// </summary>
    private DateTime _createTime;

    public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();

    public PRaidBoss(){
    }
    override public int cid(){
        return 49;
    }
    #region setter and getter
    /// <summary>
    /// Each Has method tests the same number its setter marks, which tells a field that was
    /// assigned or decoded apart from one left at its default.
    /// </summary>
    public bool HasId(){
        return isMark(1);
    }
    /// <summary>
    /// uuid
    /// </summary>
    public string id{
        // Marks field 1 for any value, null included, so HasId becomes true and write passes the
        // value to basicWrite.
        set{
            this._id = value;
            mark(1);
        }
        get{
            return this._id;
        }
    }
    public bool HasRaidId(){
        return isMark(2);
    }
    /// <summary>
    /// 任务Id
    /// </summary>
    public int raidId{
        set{
            this._raidId = value;
            mark(2);
        }
        get{
            return this._raidId;
        }
    }
    public bool HasTotalDamage(){
        return isMark(3);
    }
    /// <summary>
    /// 总伤血
    /// </summary>
    public int totalDamage{
        set{
            this._totalDamage = value;
            mark(3);
        }
        get{
            return this._totalDamage;
        }
    }
    public bool HasDiscovererId(){
        return isMark(4);
    }
    /// <summary>
    /// 发现者Id
    /// </summary>
    public sbyte[] discovererId{
        set{
            this._discovererId = value;
            mark(4);
        }
        get{
            return this._discovererId;
        }
    }
    public bool HasDiscovererName(){
        return isMark(5);
    }
    /// <summary>
    /// 发现者名称
    /// </summary>
    public string discovererName{
        set{
            this._discovererName = value;
            mark(5);
        }
        get{
            return this._discovererName;
        }
    }
    public bool HasPlayerNum(){
        return isMark(6);
    }
    /// <summary>
    /// 玩家数量
    /// </summary>
    public int playerNum{
        set{
            this._playerNum = value;
            mark(6);
        }
        get{
            return this._playerNum;
        }
    }
    public bool HasDeadTime(){
        return isMark(7);
    }
    /// <summary>
    /// 死亡时间
    /// </summary>
    public DateTime deadTime{
        set{
            this._deadTime = value;
            mark(7);
        }
        get{
            return this._deadTime;
        }
    }
    public bool HasCreateTime(){
        return isMark(8);
    }
    /// <summary>
    /// 创建时间
    /// </summary>
    public DateTime createTime{
        set{
            this._createTime = value;
            mark(8);
        }
        get{
            return this._createTime;
        }
    }
    #endregion
    
    /// <summary>
    /// readStamps must run before any isMark test; the blocks below follow the order that write
    /// produces.
    /// </summary>
    public override void read(g.utils.GByteBuf buf){
        readStamps(buf);
        if(isMark(1)){
            id = buf.ReadString();
        }
        if(isMark(2)){
            int raidId_int = 0;
            // A width byte selects the form: 1 reads a byte reinterpreted as signed, 2 reads a
            // short, and anything else reads a full int. For example, width 1 followed by byte
            // 0x85 gives raidId -123.
            byte w_raidId = buf.ReadByte();
            if(w_raidId == 1){
                raidId_int = (sbyte)buf.ReadByte();
            }else if(w_raidId == 2){
                raidId_int = buf.ReadShort();
            }else{
                raidId_int = buf.ReadInt();
            }
            raidId = raidId_int;
        }
        if(isMark(3)){
            int totalDamage_int = 0;
            byte w_totalDamage = buf.ReadByte();
            if(w_totalDamage == 1){
                totalDamage_int = (sbyte)buf.ReadByte();
            }else if(w_totalDamage == 2){
                totalDamage_int = buf.ReadShort();
            }else{
                totalDamage_int = buf.ReadInt();
            }
            totalDamage = totalDamage_int;
        }
        if(isMark(4)){
            // discovererId is a short length followed by that many signed bytes.
            short length_discovererId = buf.ReadShort();
            discovererId = buf.ReadSBytes(length_discovererId);
        }
        if(isMark(5)){
            discovererName = buf.ReadString();
        }
        if(isMark(6)){
            int playerNum_int = 0;
            byte w_playerNum = buf.ReadByte();
            if(w_playerNum == 1){
                playerNum_int = (sbyte)buf.ReadByte();
            }else if(w_playerNum == 2){
                playerNum_int = buf.ReadShort();
            }else{
                playerNum_int = buf.ReadInt();
            }
            playerNum = playerNum_int;
        }
        if(isMark(7)){
            // Decoded as whole seconds after 1970-01-01. The 1000L makes the product a long, so a
            // count such as 2,000,000,000 seconds does not overflow an int.
            // GProtocolFactory.OffsetMillisecond is then added, so 86400 with an offset of
            // 3,600,000 gives 1970-01-02 01:00. The result has unspecified DateTimeKind.
            DateTime deadTime_short = new DateTime(1970,1,1);
            deadTime = deadTime_short.AddMilliseconds(buf.ReadInt()*1000L).AddMilliseconds((double)GProtocolFactory.OffsetMillisecond);
        }
        if(isMark(8)){
            // Decoded the same way as deadTime: seconds since 1970-01-01 plus the shared offset.
            DateTime createTime_short = new DateTime(1970,1,1);
            createTime = createTime_short.AddMilliseconds(buf.ReadInt()*1000L).AddMilliseconds((double)GProtocolFactory.OffsetMillisecond);
        }
    }
    /// <summary>
    /// The block order here is the wire order read expects. Adding a field needs a new number, a
    /// block in both methods and a larger maxFid.
    /// </summary>
    public override void write(g.utils.GByteBuf buf){
        writeStamps(buf);
        if(isMark(1)){
            basicWrite(buf, id);
        }
        if(isMark(2)){
            basicWrite(buf, raidId);
        }
        if(isMark(3)){
            basicWrite(buf, totalDamage);
        }
        if(isMark(4)){
            basicWrite(buf, discovererId);
        }
        if(isMark(5)){
            basicWrite(buf, discovererName);
        }
        if(isMark(6)){
            basicWrite(buf, playerNum);
        }
        if(isMark(7)){
            basicWrite(buf, deadTime);
        }
        if(isMark(8)){
            basicWrite(buf, createTime);
        }
    }
    /// <summary>
    /// 最大的域的ID
    /// </summary>
    public override int maxFid(){
        // The highest number passed to mark here; it must grow with any added field.
        return 8;
    }
    public void copyfrom(PRaidBoss from) {
        // Clones by serialization: from is written into a fresh buffer and read back into this
        // object, so the copy follows the same stamp rules as network data. from must be non-null,
        // since from.write is called on it.
        g.utils.GByteBuf buf = new g.utils.GByteBuf();
        from.write(buf);
        read(buf);
    }
    public override int GetHashCode() {
        return base.GetHashCode();
    }

    // 仅用于客户端LIST里
    public void Replace1(PRaidBoss o)
    {
        // id ( string )
        // raidId ( int )
        // totalDamage ( int )
        // discovererId ( sbyte[] )
        // discovererName ( string )
        // playerNum ( int )
        // deadTime ( DateTime )
        // createTime ( DateTime )
        if (o != null)
        {
            // Fields marked on o overwrite these and unmarked ones are left alone. discovererId is
            // assigned by reference, so both objects then share that array.
            if (o.isMark(1))
            {
                id = o.id;
            }
            if (o.isMark(2))
            {
                raidId = o.raidId;
            }
            if (o.isMark(3))
            {
                totalDamage = o.totalDamage;
            }
            if (o.isMark(4))
            {
                discovererId = o.discovererId;
            }
            if (o.isMark(5))
            {
                discovererName = o.discovererName;
            }
            if (o.isMark(6))
            {
                playerNum = o.playerNum;
            }
            if (o.isMark(7))
            {
                deadTime = o.deadTime;
            }
            if (o.isMark(8))
            {
                createTime = o.createTime;
            }

        }
    }
    // 仅用于客户端MAP里
    public void Replace2(PRaidBoss o)
    {
        // raidId ( int )
        // totalDamage ( int )
        // discovererId ( sbyte[] )
        // discovererName ( string )
        // playerNum ( int )
        // deadTime ( DateTime )
        // createTime ( DateTime )
        if (o != null)
        {
            // Performs the same field-by-field merge as Replace1, covering all eight numbers, id
            // included.
            if (o.isMark(1))
            {
                id = o.id;
            }
            if (o.isMark(2))
            {
                raidId = o.raidId;
            }
            if (o.isMark(3))
            {
                totalDamage = o.totalDamage;
            }
            if (o.isMark(4))
            {
                discovererId = o.discovererId;
            }
            if (o.isMark(5))
            {
                discovererName = o.discovererName;
            }
            if (o.isMark(6))
            {
                playerNum = o.playerNum;
            }
            if (o.isMark(7))
            {
                deadTime = o.deadTime;
            }
            if (o.isMark(8))
            {
                createTime = o.createTime;
            }
        }
    }
    public void Remove1(PRaidBoss o)
    {
        if (o != null)
        {
        }
    }

}

}
