/*
 * Holds three optional fields (id, shopId, surplusNum), serializes them with stamps and marks, and
 * compares instances by id alone. Setters mark fields 1 to 3. write emits the stamps and then the
 * marked fields, and read decodes them in that order, using width-prefixed ints for id and shopId
 * and a plain short for surplusNum. Equals and GetHashCode both depend only on id, so two
 * instances with the same id count as the same key in hash-based collections whatever their other
 * fields hold.
 */
using System.Collections.Generic;
namespace com.tellaren.legend.net.protocol{

public class PShop : g.net.GProtocolClass {
    private int _id;
    private int _shopId;
    private short _surplusNum;

    public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();

    public PShop(){
    }
    override public int cid(){
        return 27;
    }
    #region setter and getter
    public bool HasId(){
        return isMark(1);
    }
    public int id{
        set{
            this._id = value;
            mark(1);
        }
        get{
            return this._id;
        }
    }
    public bool HasShopId(){
        return isMark(2);
    }
    public int shopId{
        set{
            this._shopId = value;
            mark(2);
        }
        get{
            return this._shopId;
        }
    }
    public bool HasSurplusNum(){
        return isMark(3);
    }
    public short surplusNum{
        set{
            this._surplusNum = value;
            mark(3);
        }
        get{
            return this._surplusNum;
        }
    }
    #endregion
    
    public override void read(g.utils.GByteBuf buf){
        readStamps(buf);
        if(isMark(1)){
            int id_int = 0;
            // Width byte 1 gives a signed byte, 2 gives a short, and anything else gives an int.
            // For example, width 2 followed by the short -5 gives id -5.
            byte w_id = buf.ReadByte();
            if(w_id == 1){
                id_int = (sbyte)buf.ReadByte();
            }else if(w_id == 2){
                id_int = buf.ReadShort();
            }else{
                id_int = buf.ReadInt();
            }
            id = id_int;
        }
        if(isMark(2)){
            int shopId_int = 0;
            byte w_shopId = buf.ReadByte();
            if(w_shopId == 1){
                shopId_int = (sbyte)buf.ReadByte();
            }else if(w_shopId == 2){
                shopId_int = buf.ReadShort();
            }else{
                shopId_int = buf.ReadInt();
            }
            shopId = shopId_int;
        }
        if(isMark(3)){
            // surplusNum is a plain short with no width byte.
            surplusNum = buf.ReadShort();
        }
    }
    public override void write(g.utils.GByteBuf buf){
        writeStamps(buf);
        if(isMark(1)){
            basicWrite(buf, id);
        }
        if(isMark(2)){
            basicWrite(buf, shopId);
        }
        if(isMark(3)){
            basicWrite(buf, surplusNum);
        }
    }
    /// <summary>
    /// 最大的域的ID
    /// </summary>
    public override int maxFid(){
        return 3;
    }
    public void copyfrom(PShop from) {
        g.utils.GByteBuf buf = new g.utils.GByteBuf();
        // Clones through a temporary buffer; from must be non-null.
        from.write(buf);
        read(buf);
    }
    public override int GetHashCode() {
        // The hash depends only on id, which keeps it consistent with Equals. For example, id 5
        // gives 37 * 17 + 5 = 634.
        int _hash = 17;
        _hash = 37 * _hash + this.id;
        return _hash;
    }
    public override bool Equals(object obj) {
        // Any object that is not a PShop, including null, is unequal. Otherwise only id decides,
        // so differences in shopId or surplusNum are ignored. An unset id reads as 0, so two fresh
        // instances are equal.
        if(obj is PShop) {
            PShop pc =(PShop)obj;
            if (this.id != pc.id) {
                return false;
            }
            return true;
        }
        return false;
    }

    // 仅用于客户端LIST里
    public void Replace1(PShop o)
    {
        // id ( int )
        // shopId ( int )
        // surplusNum ( short )
        if (o != null)
        {
            // Copies only the fields marked on o and leaves the others here as they are.
            if (o.isMark(1))
            {
                id = o.id;
            }
            if (o.isMark(2))
            {
                shopId = o.shopId;
            }
            if (o.isMark(3))
            {
                surplusNum = o.surplusNum;
            }

        }
    }
    // 仅用于客户端MAP里
    public void Replace2(PShop o)
    {
        // shopId ( int )
        // surplusNum ( short )
        if (o != null)
        {
            if (o.isMark(1))
            {
                id = o.id;
            }
            if (o.isMark(2))
            {
                shopId = o.shopId;
            }
            if (o.isMark(3))
            {
                surplusNum = o.surplusNum;
            }
        }
    }
    public void Remove1(PShop o)
    {
        if (o != null)
        {
        }
    }

}

}
