/*
 * Holds a host string and a port number as two optional fields and serializes them through a
 * GByteBuf. Setting either one stores it and marks field 1 or 2, and both write and read handle
 * the host before the port. copyfrom clones by a buffer round trip, and both Replace methods copy
 * only the fields marked on another instance.
 */
using System.Collections.Generic;
namespace com.tellaren.legend.net.protocol{

public class PServerInfo : g.net.GProtocolClass {
    private string _verifyResultHost;
    private int _verifyResultPort;

    public Dictionary<int, object> delegateFunctions = new Dictionary<int, object>();

    public PServerInfo(){
    }
    override public int cid(){
        return 14;
    }
    #region setter and getter
    public bool HasVerifyResultHost(){
        return isMark(1);
    }
    public string verifyResultHost{
        set{
            this._verifyResultHost = value;
            mark(1);
        }
        get{
            return this._verifyResultHost;
        }
    }
    public bool HasVerifyResultPort(){
        return isMark(2);
    }
    public int verifyResultPort{
        set{
            this._verifyResultPort = value;
            mark(2);
        }
        get{
            return this._verifyResultPort;
        }
    }
    #endregion
    
    /// <summary>
    /// Stamps come first; then the host is read as a string and the port behind a width byte.
    /// </summary>
    public override void read(g.utils.GByteBuf buf){
        readStamps(buf);
        if(isMark(1)){
            verifyResultHost = buf.ReadString();
        }
        if(isMark(2)){
            int verifyResultPort_int = 0;
            // Width 1 gives a signed byte, so 0xFF becomes -1. Width 2 reads a short, which tops
            // out at 32767, so a port such as 50000 needs the int form, meaning any other width.
            byte w_verifyResultPort = buf.ReadByte();
            if(w_verifyResultPort == 1){
                verifyResultPort_int = (sbyte)buf.ReadByte();
            }else if(w_verifyResultPort == 2){
                verifyResultPort_int = buf.ReadShort();
            }else{
                verifyResultPort_int = buf.ReadInt();
            }
            verifyResultPort = verifyResultPort_int;
        }
    }
    public override void write(g.utils.GByteBuf buf){
        writeStamps(buf);
        if(isMark(1)){
            basicWrite(buf, verifyResultHost);
        }
        if(isMark(2)){
            basicWrite(buf, verifyResultPort);
        }
    }
    /// <summary>
    /// 最大的域的ID
    /// </summary>
    public override int maxFid(){
        return 2;
    }
    public void copyfrom(PServerInfo from) {
        // from must be non-null; its marked fields are rewritten into this object through a fresh
        // buffer.
        g.utils.GByteBuf buf = new g.utils.GByteBuf();
        from.write(buf);
        read(buf);
    }
    public override int GetHashCode() {
        return base.GetHashCode();
    }

    // 仅用于客户端LIST里
    public void Replace1(PServerInfo o)
    {
        // verifyResultHost ( string )
        // verifyResultPort ( int )
        if (o != null)
        {
            // Copies the host and the port only where o marks them, leaving the other field here
            // unchanged.
            if (o.isMark(1))
            {
                verifyResultHost = o.verifyResultHost;
            }
            if (o.isMark(2))
            {
                verifyResultPort = o.verifyResultPort;
            }

        }
    }
    // 仅用于客户端MAP里
    public void Replace2(PServerInfo o)
    {
        // verifyResultHost ( string )
        // verifyResultPort ( int )
        if (o != null)
        {
            if (o.isMark(1))
            {
                verifyResultHost = o.verifyResultHost;
            }
            if (o.isMark(2))
            {
                verifyResultPort = o.verifyResultPort;
            }
        }
    }
    public void Remove1(PServerInfo o)
    {
        if (o != null)
        {
        }
    }

}

}
