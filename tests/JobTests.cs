using UnityEngine;
using Xunit;

public class JobTests
{
    [Fact]
    public void CoinPickupScoresTenAndIsGoneAfterASecond()
    {
        var car = new GameObject("car") { tag = "Player" };
        var coin = new GameObject("coin");
        coin.AddComponent<Renderer>();
        coin.AddComponent<CoinGet>().effect = new GameObject("coinEffect");
        NewBehaviourScript1.score = 0;
        Engine.Frame(0.5f);

        coin.SendMessage("OnTriggerEnter", car.AddComponent<Collider>());
        Assert.Equal(10, NewBehaviourScript1.score);
        Assert.False(coin.renderer.enabled);
        Assert.NotNull(GameObject.Find("coinEffect(Clone)"));

        Engine.Frame(0.5f);
        Engine.Frame(0.5f);
        Assert.Null(GameObject.Find("coin"));
        Assert.Null(GameObject.Find("coinEffect(Clone)"));
    }
}
