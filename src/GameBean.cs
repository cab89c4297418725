/// <summary>
/// Three static ownership arrays with 3, 7 and 3 entries; yongyou 1 marks an entry.
/// </summary>
public class GameBean
{
    public struct Bean
    {
        public int yongyou;//1 已拥有
    }

    public static Bean[] jinzhanBean = new Bean[3];
    public static Bean[] qiangxieBean = new Bean[7];
    public static Bean[] pifuBean = new Bean[3];
}
