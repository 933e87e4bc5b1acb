/*
 * Finds where the first marker byte sits in a binary log.
 */
using System.IO;

namespace PSR_STD_GUI2
{
    class ProcInfo
    {
         /// <summary>
         /// Reads binFileName one byte at a time and returns how many bytes come before the first
         /// marker: 0x01 in info-log mode or when fskInfoDataMode is 0, otherwise 0x02. Bytes 00 00
         /// 01 give 2; with no marker the file length is returned, and an empty file gives 0.
         /// </summary>
         public int searchHeader(string binFileName, Setparam setparam)
        {
            int recCount = 0;
            FileStream rfs = new FileStream(binFileName, FileMode.Open, FileAccess.Read);
            for (int len = (int)rfs.Length; len > 0; recCount++, len--)
            {
                byte[] m0 = new byte[1];
                rfs.Read(m0, 0, 1);
                if (setparam.isInfoLogMode)
                {
                    if (m0[0] == 0x01)
                    {
                        break;
                    }
                }
                else
                {
                    if (setparam.fskInfoDataMode == 0)
                    {
                        if (m0[0] == 0x01)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (m0[0] == 0x02)
                        {
                            break;
                        }
                    }
                }
            }
            rfs.Close();
            return recCount;
        }
    }
}
