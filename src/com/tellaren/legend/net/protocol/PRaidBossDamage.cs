/*
 * Holds six optional fields (pid, name, damage, lv, portrait, rank) and converts them to and from
 * a GByteBuf. Setters store any value and mark field numbers 1 to 6, and the Has methods read
 * those marks back. write emits the stamps and then the marked fields in ascending order, and read
 * consumes them in that order; damage, lv and rank carry a width byte, while portrait is a plain
 * short. copyfrom clones through a temporary buffer, and the Replace methods merge only the fields
 * marked on another instance.
 */
using System.Collections.Generic;
namespace com.tellaren.legend.net.protocol{
public class PRaidBossDamage : g.net.GProtocolClass {
    private sbyte[] _pid;
    private string _name;
    private int _damage;
    private int _lv;
    private short _portrait;
    private int _rank;

    public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();

    public PRaidBossDamage(){
    }
    override public int cid(){
        return 50;
    }
    #region setter and getter
    /// <summary>
    /// Each Has method reports the mark its setter sets, which separates an assigned or decoded 0
    /// from an untouched field.
    /// </summary>
    public bool HasPid(){
        return isMark(1);
    }
    public sbyte[] pid{
        set{
            this._pid = value;
            mark(1);
        }
        get{
            return this._pid;
        }
    }
    public bool HasName(){
        return isMark(2);
    }
    public string name{
        set{
            this._name = value;
            mark(2);
        }
        get{
            return this._name;
        }
    }
    public bool HasDamage(){
        return isMark(3);
    }
    public int damage{
        set{
            this._damage = value;
            mark(3);
        }
        get{
            return this._damage;
        }
    }
    public bool HasLv(){
        return isMark(4);
    }
    public int lv{
        set{
            this._lv = value;
            mark(4);
        }
        get{
            return this._lv;
        }
    }
    public bool HasPortrait(){
        return isMark(5);
    }
    public short portrait{
        set{
            this._portrait = value;
            mark(5);
        }
        get{
            return this._portrait;
        }
    }
    public bool HasRank(){
        return isMark(6);
    }
    public int rank{
        set{
            this._rank = value;
            mark(6);
        }
        get{
            return this._rank;
        }
    }
    #endregion
    
    /// <summary>
    /// readStamps comes first, then the fields in the same order write uses.
    /// </summary>
    public override void read(g.utils.GByteBuf buf){
        readStamps(buf);
        if(isMark(1)){
            // pid is a short byte count followed by that many signed bytes.
            short length_pid = buf.ReadShort();
            pid = buf.ReadSBytes(length_pid);
        }
        if(isMark(2)){
            name = buf.ReadString();
        }
        if(isMark(3)){
            int damage_int = 0;
            // Width byte 1 reads a signed byte (0xFF gives -1), 2 reads a short, and any other
            // value reads an int. For example, width 4 followed by the int 150000 gives damage
            // 150000.
            byte w_damage = buf.ReadByte();
            if(w_damage == 1){
                damage_int = (sbyte)buf.ReadByte();
            }else if(w_damage == 2){
                damage_int = buf.ReadShort();
            }else{
                damage_int = buf.ReadInt();
            }
            damage = damage_int;
        }
        if(isMark(4)){
            int lv_int = 0;
            // lv uses the same width scheme as damage, so the one-byte form covers only -128 to
            // 127.
            byte w_lv = buf.ReadByte();
            if(w_lv == 1){
                lv_int = (sbyte)buf.ReadByte();
            }else if(w_lv == 2){
                lv_int = buf.ReadShort();
            }else{
                lv_int = buf.ReadInt();
            }
            lv = lv_int;
        }
        if(isMark(5)){
            // portrait has no width byte and is read as exactly one short.
            portrait = buf.ReadShort();
        }
        if(isMark(6)){
            int rank_int = 0;
            // rank uses the width scheme too; for example, width 2 followed by the short 1000
            // gives rank 1000.
            byte w_rank = buf.ReadByte();
            if(w_rank == 1){
                rank_int = (sbyte)buf.ReadByte();
            }else if(w_rank == 2){
                rank_int = buf.ReadShort();
            }else{
                rank_int = buf.ReadInt();
            }
            rank = rank_int;
        }
    }
    /// <summary>
    /// Write order must match read order field for field, or the reader would decode bytes into the
    /// wrong fields.
    /// </summary>
    public override void write(g.utils.GByteBuf buf){
        writeStamps(buf);
        if(isMark(1)){
            basicWrite(buf, pid);
        }
        if(isMark(2)){
            basicWrite(buf, name);
        }
        if(isMark(3)){
            basicWrite(buf, damage);
        }
        if(isMark(4)){
            basicWrite(buf, lv);
        }
        if(isMark(5)){
            basicWrite(buf, portrait);
        }
        if(isMark(6)){
            basicWrite(buf, rank);
        }
    }
    /// <summary>
    /// 最大的域的ID
    /// </summary>
    public override int maxFid(){
        // Equals the highest field number used by the setters, 6.
        return 6;
    }
    public void copyfrom(PRaidBossDamage from) {
        // Clones by writing from into a new buffer and reading it back; from must not be null.
        g.utils.GByteBuf buf = new g.utils.GByteBuf();
        from.write(buf);
        read(buf);
    }
    public override int GetHashCode() {
        return base.GetHashCode();
    }

    // 仅用于客户端LIST里
    public void Replace1(PRaidBossDamage o)
    {
        // pid ( sbyte[] )
        // name ( string )
        // damage ( int )
        // lv ( int )
        // portrait ( short )
        // rank ( int )
        if (o != null)
        {
            // Copies only the fields marked on o. pid is assigned by reference, so both objects
            // share that array afterwards.
            if (o.isMark(1))
            {
                pid = o.pid;
            }
            if (o.isMark(2))
            {
                name = o.name;
            }
            if (o.isMark(3))
            {
                damage = o.damage;
            }
            if (o.isMark(4))
            {
                lv = o.lv;
            }
            if (o.isMark(5))
            {
                portrait = o.portrait;
            }
            if (o.isMark(6))
            {
                rank = o.rank;
            }

        }
    }
    // 仅用于客户端MAP里
    public void Replace2(PRaidBossDamage o)
    {
        // name ( string )
        // damage ( int )
        // lv ( int )
        // portrait ( short )
        // rank ( int )
        if (o != null)
        {
            // Performs the same merge as Replace1 over all six numbers, pid included.
            if (o.isMark(1))
            {
                pid = o.pid;
            }
            if (o.isMark(2))
            {
                name = o.name;
            }
            if (o.isMark(3))
            {
                damage = o.damage;
            }
            if (o.isMark(4))
            {
                lv = o.lv;
            }
            if (o.isMark(5))
            {
                portrait = o.portrait;
            }
            if (o.isMark(6))
            {
                rank = o.rank;
            }
        }
    }
    public void Remove1(PRaidBossDamage o)
    {
        if (o != null)
        {
        }
    }

}

}
