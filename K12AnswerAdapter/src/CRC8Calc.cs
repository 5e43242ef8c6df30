namespace K12AnswerAdapter
{
    /// <summary>
    /// CRC8 多项式
    /// </summary>
    public enum CRC8_POLY
    {
        CRC8_CCITT = 0x07
    }

    /// <summary>
    /// CRC8 校验（初值0，高位在前，不反转，不异或输出）
    /// </summary>
    public class CRC8Calc
    {
        private byte _poly;

        public CRC8Calc(CRC8_POLY polynomial)
        {
            _poly = (byte)polynomial;
        }

        public byte Checksum(params byte[] val)
        {
            byte crc = 0;
            foreach (byte b in val)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                {
                    crc = (crc & 0x80) != 0 ? (byte)((crc << 1) ^ _poly) : (byte)(crc << 1);
                }
            }
            return crc;
        }
    }
}
