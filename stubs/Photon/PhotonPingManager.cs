// Stand-in for Photon PUN Classic 1.x: region pings. The round trip is measured to the in-process server of the
// region; the host names given in Region.HostAndPort are never contacted.
using System.Collections;
using System.Diagnostics;

public class Region
{
    public CloudRegionCode Code;
    public string HostAndPort;
    /// <summary>Round trip in milliseconds, set by PhotonPingManager.PingSocket.</summary>
    public int Ping;
}

public class PhotonPingManager
{
    int pingsRunning;

    /// <summary>True when every ping started by PingSocket has its result.</summary>
    public bool Done { get { return pingsRunning == 0; } }

    /// <summary>A coroutine that measures the round trip to the region's server and sets region.Ping.</summary>
    public IEnumerator PingSocket(Region region)
    {
        pingsRunning++;
        return Ping(region);
    }

    IEnumerator Ping(Region region)
    {
        byte[] payload = new byte[] { (byte)region.Code, 1, 2, 3 };
        Stopwatch watch = Stopwatch.StartNew();
        PunCore.Echo(region.Code, payload);
        watch.Stop();
        region.Ping = (int)System.Math.Round(watch.Elapsed.TotalMilliseconds);
        pingsRunning--;
        yield break;
    }
}
