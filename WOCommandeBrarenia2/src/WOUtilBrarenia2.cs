namespace WOCommandeBrarenia2
{
    public static class WOUtilBrarenia2
    {
        #region Convertion Base10<==>Base256
        //On encode les octets de poids faible en premier
        // Par exemple si on a le bit MSB supérieur ici on le convertit pour etre au format
        //d'envoi sur le port série low endian. 
        public static byte[] ConvertIntToByteArray(int _valeur, byte _nbByte)
        {
            if (_nbByte == 3)
            {
                byte[]t = new byte[3];
                t[0] = (byte)(_valeur & 0xFF);
                t[1] = (byte)((_valeur >> 8) & 0xFF);
                t[2] = (byte)((_valeur >> 16) & 0xFF);
                return t;
            }
            else if (_nbByte == 2)
            {
                byte[] t = new byte[2];
                t[0] = (byte)(_valeur & 0xFF);
                t[1] = (byte)((_valeur >> 8) & 0xFF);
                return t;
            }
            return null;
        }
        private static int ConvertByteArrayToInt(byte[] _array)
        {
            return 0;
        }
        #endregion

    }
}
