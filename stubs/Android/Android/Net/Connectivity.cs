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
        public NetworkInfo ActiveNetworkInfo => ActivityThread.IsConnected ? new NetworkInfo() : null;

        public Network ActiveNetwork => ActivityThread.IsConnected ? new Network() : null;

        public NetworkCapabilities GetNetworkCapabilities(Network network)
        {
            return network == null ? null : new NetworkCapabilities();
        }

        public void RequestNetwork(NetworkRequest request, NetworkCallback networkCallback)
        {
            if (ActivityThread.IsConnected)
                new Handler().Post(() => networkCallback.OnAvailable(new Network()));
        }

        public void RegisterNetworkCallback(NetworkRequest request, NetworkCallback networkCallback)
        {
            RequestNetwork(request, networkCallback);
        }

        public void UnregisterNetworkCallback(NetworkCallback networkCallback)
        {
        }

        public class NetworkCallback : Java.Lang.Object
        {
            public virtual void OnAvailable(Network network)
            {
            }

            public virtual void OnLost(Network network)
            {
            }
        }
    }

    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsConnected => ActivityThread.IsConnected;

        public bool IsConnectedOrConnecting => ActivityThread.IsConnected;
    }

    public class Network : Java.Lang.Object
    {
    }

    public class NetworkCapabilities : Java.Lang.Object
    {
        public bool HasCapability(NetCapability capability) => ActivityThread.IsConnected;

        public bool HasTransport(TransportType transportType) => ActivityThread.IsConnected && transportType == TransportType.Wifi;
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
        Validated = 16,
    }

    public enum TransportType
    {
        Cellular = 0,
        Wifi = 1,
        Ethernet = 3,
    }
}
