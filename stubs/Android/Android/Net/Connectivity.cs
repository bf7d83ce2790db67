// Stand-in for Mono.Android's Android.Net connectivity: whether the device is online is the
// host's switch (ActivityThread.IsConnected). A requested network callback hears OnAvailable
// while it is on.
using System;
using Android.App;
using Android.OS;

namespace Android.Net
{
    public class ConnectivityManager : Java.Lang.Object
    {
        public void RequestNetwork(NetworkRequest request, NetworkCallback networkCallback)
        {
            if (ActivityThread.IsConnected)
                new Handler().Post(() => networkCallback.OnAvailable(new Network()));
        }

        public class NetworkCallback : Java.Lang.Object
        {
            public virtual void OnAvailable(Network network)
            {
            }
        }
    }

    public class Network : Java.Lang.Object
    {
    }

    public class NetworkRequest : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            public Builder AddCapability(NetCapability capability) => this;

            public Builder AddTransportType(TransportType transportType) => this;

            public NetworkRequest Build() => new NetworkRequest();
        }
    }

    public enum NetCapability
    {
        Internet = 12,
    }

    public enum TransportType
    {
        Cellular = 0,
        Wifi = 1,
    }
}
