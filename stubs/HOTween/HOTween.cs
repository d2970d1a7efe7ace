// Stand-in for the Holoville.HOTween tweening library: CoinMove names its namespace and calls nothing in it.
namespace Holoville.HOTween
{
    public static class HOTween
    {
    }
}
