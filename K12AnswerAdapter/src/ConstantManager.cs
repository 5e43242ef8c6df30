namespace K12AnswerAdapter
{
    public class ConstantManager
    {
        /// <summary>
        /// 广播地址：发给所有答题器
        /// </summary>
        public static byte[] Baddress = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
    }
}
