/*
 * Socket listener: gets a command number with raw bytes, and status updates.
 */
using System.Reflection.Emit;
using UnityEngine;

public interface SocketClassListener
{
    void OnSocketReceive(int cmd, byte[] data);
    void OnSocketStatus(int tag, SocketStatus state);
}
