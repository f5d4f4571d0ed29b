/// <summary>
/// 敌人公共接口，数据由 EnemyCtrl.InitData 填入
/// </summary>
public interface Enemy
{
    /// <summary>
    /// Every implementer must provide both a getter and a setter for all seven properties, since
    /// none is read-only.
    /// </summary>
    int At { get; set; }
    int Attack { get; set; }
    int Heath { get; set; }
    int DiePro { get; set; }
    float speed { get; set; }
    bool maoliangpro { get; set; }
    int[] YinBiNum { get; set; }

    void Injurd(int Att, bool isCard);
    void Defet();
}
