/*
 * Holds a byte count and a timestamp as optional fields 1 and 2 and serializes them through a
 * GByteBuf. Setters mark their field; write emits the stamps and then the marked fields, and read
 * follows the same order. copyfrom clones by a buffer round trip, and the Replace methods copy
 * only the fields marked on another instance.
 */
using System;
namespace com.tellaren.legend.net.protocol{

public class PSign : g.net.GProtocolClass {
    private byte _days;
    private DateTime _lastTime;

    public PSign(){
    }
    override public int cid(){
        return 17;
    }
    #region setter and getter
    public byte days{
        set{
            this._days = value;
            mark(1);
        }
        get{
            return this._days;
        }
    }
    public DateTime lastTime{
        set{
            this._lastTime = value;
            mark(2);
        }
        get{
            return this._lastTime;
        }
    }
    #endregion
    
    public override void read(g.utils.GByteBuf buf){
        readStamps(buf);
        if(isMark(1)){
            // days is a single unsigned byte, 0 to 255.
            days = buf.ReadByte();
        }
        if(isMark(2)){
            DateTime lastTime_int;
            // Whole seconds since 1970-01-01, computed in long milliseconds, with no offset added.
            // For example, 3600 gives 01:00 on that day.
            DateTime lastTime_short = new DateTime(1970,1,1);
            lastTime_int = lastTime_short.AddMilliseconds(buf.ReadInt()*1000L);
            lastTime = lastTime_int;
        }
    }
    public override void write(g.utils.GByteBuf buf){
        writeStamps(buf);
        if(isMark(1)){
            basicWrite(buf, days);
        }
        if(isMark(2)){
            basicWrite(buf, lastTime);
        }
    }
    /// <summary>
    /// 最大的域的ID
    /// </summary>
    public override int maxFid(){
        return 2;
    }
    public void copyfrom(PSign from) {
        // from must be non-null; its marked fields reach this object through a fresh buffer.
        g.utils.GByteBuf buf = new g.utils.GByteBuf();
        from.write(buf);
        read(buf);
    }
    public override int GetHashCode() {
        return base.GetHashCode();
    }

    // 仅用于客户端LIST里
    public void Replace1(PSign o)
    {
        // days ( byte )
        // lastTime ( DateTime )
        if (o != null)
        {
            // Copies days and lastTime only where o marks them.
            if (o.isMark(1))
            {
                days = o.days;
            }
            if (o.isMark(2))
            {
                lastTime = o.lastTime;
            }

        }
    }
    // 仅用于客户端MAP里
    public void Replace2(PSign o)
    {
        // days ( byte )
        // lastTime ( DateTime )
        if (o != null)
        {
            if (o.isMark(1))
            {
                days = o.days;
            }
            if (o.isMark(2))
            {
                lastTime = o.lastTime;
            }
        }
    }
    public void Remove1(PSign o)
    {
        if (o != null)
        {
        }
    }

}

}
