/*
 * Holds five optional message fields and moves them to and from a GByteBuf. Each setter stores a
 * value only when it is non-null or non-zero and then marks its field number, 1 to 5; otherwise it
 * clears that mark and leaves the stored value as it was. write emits the stamps and then every
 * marked field in ascending number order, and read consumes the stamps and decodes fields in that
 * same order, so the two must stay in step. Replace, ReplaceCheckList and AddFrom merge in only
 * the fields marked on another message.
 */
namespace com.tellaren.legend.net.protocol{

internal class PPubSubMessage : g.net.GProtocolClass {
    private byte[] _target;
    private int _type;
    private byte[] _sender;
    private string _name;
    private int _result;

    public PPubSubMessage(){
    }
    override public int cid(){
        return 9;
    }
    #region setter and getter
    public byte[] target{
        set{
            if(value!=null){
                this._target = value;
                mark(1);
            }else{
                // Null clears mark 1 but keeps the previous _target, so write skips the field
                // while the getter still returns the old array.
                resetmark(1);
            }
        }
        get{
            return this._target;
        }
    }
    public int type{
        set{
            // Zero counts as absent: assigning 0 clears mark 2 and leaves _type unchanged, so this
            // field never goes on the wire with the value 0.
            if(value!=0){
                this._type = value;
                mark(2);
            }else{
                resetmark(2);
            }
        }
        get{
            return this._type;
        }
    }
    public byte[] sender{
        set{
            if(value!=null){
                this._sender = value;
                mark(3);
            }else{
                resetmark(3);
            }
        }
        get{
            return this._sender;
        }
    }
    public string name{
        set{
            if(value!=null){
                this._name = value;
                mark(4);
            }else{
                resetmark(4);
            }
        }
        get{
            return this._name;
        }
    }
    public int result{
        set{
            if(value!=0){
                this._result = value;
                mark(5);
            }else{
                resetmark(5);
            }
        }
        get{
            return this._result;
        }
    }
    #endregion
    
    /// <summary>
    /// readStamps must run first, because every isMark test below depends on the stamp data it
    /// consumes; the blocks follow the same order write uses.
    /// </summary>
    public override void read(g.utils.GByteBuf buf){
        readStamps(buf);
        if(isMark(1)){
            // Length-prefixed bytes: a short count, then that many bytes.
            short length_target = buf.ReadShort();
            target = buf.ReadBytes(length_target);
        }
        if(isMark(2)){
            int type_int = 0;
            // A width byte picks the encoding: 1 reads one unsigned byte (0 to 255), 2 reads a
            // short, and any other value reads a full int. For example, width 2 followed by the
            // short 300 gives type 300.
            byte w_target = buf.ReadByte();
            if(w_target == 1){
                type_int = buf.ReadByte();
            }else if(w_target == 2){
                type_int = buf.ReadShort();
            }else{
                type_int = buf.ReadInt();
            }
            // Going through the setter means a decoded 0 clears mark 2 instead of storing it.
            type = type_int;
        }
        if(isMark(3)){
            short length_sender = buf.ReadShort();
            sender = buf.ReadBytes(length_sender);
        }
        if(isMark(4)){
            name = buf.ReadString();
        }
        if(isMark(5)){
            int result_int = 0;
            byte w_result = buf.ReadByte();
            if(w_result == 1){
                result_int = buf.ReadByte();
            }else if(w_result == 2){
                result_int = buf.ReadShort();
            }else{
                result_int = buf.ReadInt();
            }
            result = result_int;
        }
    }
    /// <summary>
    /// Mirrors read: stamps first, then each marked field in ascending field order. Reordering
    /// these blocks would put the fields out of step with read.
    /// </summary>
    public override void write(g.utils.GByteBuf buf){
        writeStamps(buf);
        if(isMark(1)){
            basicWrite(buf, target);
        }
        if(isMark(2)){
            basicWrite(buf, type);
        }
        if(isMark(3)){
            basicWrite(buf, sender);
        }
        if(isMark(4)){
            basicWrite(buf, name);
        }
        if(isMark(5)){
            basicWrite(buf, result);
        }
    }
    /// <summary>
    /// 最大的域的ID
    /// </summary>
    public override int maxFid(){
        // Must equal the largest number passed to mark and isMark in this class, which is 5.
        return 5;
    }
    public override int GetHashCode() {
        return base.GetHashCode();
    }

    // 仅用于客户端LIST里
    public void Replace(PPubSubMessage o)
    {
        // target ( byte[] )
        // type ( int )
        // sender ( byte[] )
        // name ( string )
        // result ( int )
        if (o != null)
        {
            // Only fields marked on o are copied; unmarked fields here keep their values. The
            // arrays are assigned by reference, so afterwards both messages share the same target
            // and sender arrays.
            if (o.isMark(1))
            {
                target = o.target;
            }
            if (o.isMark(2))
            {
                type = o.type;
            }
            if (o.isMark(3))
            {
                sender = o.sender;
            }
            if (o.isMark(4))
            {
                name = o.name;
            }
            if (o.isMark(5))
            {
                result = o.result;
            }

        }
    }
    // 仅用于客户端LIST里
    public void ReplaceCheckList(PPubSubMessage o)
    {
        // target ( byte[] )
        // type ( int )
        // sender ( byte[] )
        // name ( string )
        // result ( int )
        if (o != null)
        {
            // Applies the same merge as Replace: each field marked on o overwrites this one
            // through its setter, and the rest stay as they are.
            if (o.isMark(1))
            {
                target = o.target;
            }
            if (o.isMark(2))
            {
                type = o.type;
            }
            if (o.isMark(3))
            {
                sender = o.sender;
            }
            if (o.isMark(4))
            {
                name = o.name;
            }
            if (o.isMark(5))
            {
                result = o.result;
            }

        }
    }
    public void AddFrom(PPubSubMessage o)
    {
        // target ( byte[] )
        // type ( int )
        // sender ( byte[] )
        // name ( string )
        // result ( int )
        if (o != null)
        {
            if (o.isMark(1))
            {
                target = o.target;
            }
            if (o.isMark(2))
            {
                // Adds instead of overwriting: type 3 plus o.type 4 gives 7. If the sum is 0, the
                // setter clears mark 2 and _type keeps its prior value.
                type += o.type;
            }
            if (o.isMark(3))
            {
                sender = o.sender;
            }
            if (o.isMark(4))
            {
                name = o.name;
            }
            if (o.isMark(5))
            {
                // result is summed the same way as type. For example, 10 plus -10 yields 0, which
                // clears mark 5.
                result += o.result;
            }
        }
    }
}

}
