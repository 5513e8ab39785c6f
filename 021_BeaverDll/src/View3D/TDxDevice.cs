// Stand-in for the 3D mouse device (a COM device of the 3D mouse driver): no such device is
// reached here, so it never connects.
namespace BeaverDll.View3D
{
    public class TDxDevice
    {
        public bool IsConnected { get; private set; }

        public void Connect()
        {
            IsConnected = false;
        }

        public void Disconnect()
        {
            IsConnected = false;
        }
    }
}
