/// <summary>
/// 一条收到的网络消息：命令号和它的 protobuf 字节，由读线程入队、主线程分发
/// </summary>
public class UJNetEvent
{
    public int _cmd;
    public byte[] _ujObject;

    public UJNetEvent(int cmd, byte[] data)
    {
        _cmd = cmd;
        _ujObject = data;
    }
}
