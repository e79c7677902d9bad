/*
 * Wraps a repeated list of task-info messages under tag 1. The list is created with the instance
 * and exposed read-only, so it is never null. An empty list produces no bytes, and deserializing
 * appends elements in wire order.
 */
namespace c2g.S_LoadTaskList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private readonly global::System.Collections.Generic.List<core.TaskInfo.data> _taskList = new global::System.Collections.Generic.List<core.TaskInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"taskList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.TaskInfo.data> taskList
    {
      get { return _taskList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
