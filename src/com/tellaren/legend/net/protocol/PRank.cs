/*
 * Holds five optional fields (rank, name, lv, portrait, score) and converts them to and from a
 * GByteBuf. Each setter stores its value and marks field 1 to 5, which the Has methods and write
 * both consult. rank and score go on the wire behind a width byte, while lv and portrait are plain
 * shorts. copyfrom clones through a buffer round trip, and Replace1 and Replace2 copy across only
 * the fields marked on another instance.
 */
using System.Collections.Generic;
namespace com.tellaren.legend.net.protocol{

public class PRank : g.net.GProtocolClass {
    private int _rank;
    private string _name;
    private short _lv;
    private short _portrait;
    private int _score;

    public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();

    public PRank(){
    }
    override public int cid(){
        return 42;
    }
    #region setter and getter
    /// <summary>
    /// Reports the mark set by the rank setter or by readStamps, so a rank of 0 that was really
    /// assigned can be told from an unset one.
    /// </summary>
    public bool HasRank(){
        return isMark(1);
    }
    public int rank{
        set{
            this._rank = value;
            mark(1);
        }
        get{
            return this._rank;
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
    public bool HasLv(){
        return isMark(3);
    }
    public short lv{
        set{
            this._lv = value;
            mark(3);
        }
        get{
            return this._lv;
        }
    }
    public bool HasPortrait(){
        return isMark(4);
    }
    public short portrait{
        set{
            this._portrait = value;
            mark(4);
        }
        get{
            return this._portrait;
        }
    }
    public bool HasScore(){
        return isMark(5);
    }
    public int score{
        set{
            this._score = value;
            mark(5);
        }
        get{
            return this._score;
        }
    }
    #endregion
    
    /// <summary>
    /// readStamps must run before any isMark test, and the blocks keep write's order.
    /// </summary>
    public override void read(g.utils.GByteBuf buf){
        readStamps(buf);
        if(isMark(1)){
            int rank_int = 0;
            // Width byte 1 gives a signed byte, 2 gives a short, and anything else gives an int.
            // For example, width 1 followed by 0x0A gives rank 10.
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
        if(isMark(2)){
            name = buf.ReadString();
        }
        if(isMark(3)){
            // lv and portrait are fixed shorts with no width byte, so each is always two bytes'
            // worth of short on the wire.
            lv = buf.ReadShort();
        }
        if(isMark(4)){
            portrait = buf.ReadShort();
        }
        if(isMark(5)){
            int score_int = 0;
            // score follows the same width scheme as rank; a width of 3, or any value other than 1
            // and 2, falls through to the int read.
            byte w_score = buf.ReadByte();
            if(w_score == 1){
                score_int = (sbyte)buf.ReadByte();
            }else if(w_score == 2){
                score_int = buf.ReadShort();
            }else{
                score_int = buf.ReadInt();
            }
            score = score_int;
        }
    }
    /// <summary>
    /// The field blocks appear in the order read consumes them.
    /// </summary>
    public override void write(g.utils.GByteBuf buf){
        writeStamps(buf);
        if(isMark(1)){
            basicWrite(buf, rank);
        }
        if(isMark(2)){
            basicWrite(buf, name);
        }
        if(isMark(3)){
            basicWrite(buf, lv);
        }
        if(isMark(4)){
            basicWrite(buf, portrait);
        }
        if(isMark(5)){
            basicWrite(buf, score);
        }
    }
    /// <summary>
    /// 最大的域的ID
    /// </summary>
    public override int maxFid(){
        // Matches the largest field number marked by the setters, 5.
        return 5;
    }
    public void copyfrom(PRank from) {
        // Round-trips from through a new buffer into this object; from must be non-null.
        g.utils.GByteBuf buf = new g.utils.GByteBuf();
        from.write(buf);
        read(buf);
    }
    public override int GetHashCode() {
        return base.GetHashCode();
    }

    // 仅用于客户端LIST里
    public void Replace1(PRank o)
    {
        // rank ( int )
        // name ( string )
        // lv ( short )
        // portrait ( short )
        // score ( int )
        if (o != null)
        {
            // Only fields marked on o are copied, and the others here stay intact.
            if (o.isMark(1))
            {
                rank = o.rank;
            }
            if (o.isMark(2))
            {
                name = o.name;
            }
            if (o.isMark(3))
            {
                lv = o.lv;
            }
            if (o.isMark(4))
            {
                portrait = o.portrait;
            }
            if (o.isMark(5))
            {
                score = o.score;
            }

        }
    }
    // 仅用于客户端MAP里
    public void Replace2(PRank o)
    {
        // name ( string )
        // lv ( short )
        // portrait ( short )
        // score ( int )
        if (o != null)
        {
            // Copies the same five fields as Replace1, rank included.
            if (o.isMark(1))
            {
                rank = o.rank;
            }
            if (o.isMark(2))
            {
                name = o.name;
            }
            if (o.isMark(3))
            {
                lv = o.lv;
            }
            if (o.isMark(4))
            {
                portrait = o.portrait;
            }
            if (o.isMark(5))
            {
                score = o.score;
            }
        }
    }
    public void Remove1(PRank o)
    {
        if (o != null)
        {
        }
    }

}

}
