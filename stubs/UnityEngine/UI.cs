// Stand-in for Unity's UnityEngine.UI namespace: CoinMove names it and calls nothing in it.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
    }
}
