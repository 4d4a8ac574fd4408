/*
 * Plays a wav file with SoundPlayer, waiting for it to finish only when the SND_ASYNC bit is
 * absent. SND_FILENAME is never examined; the path is always treated as a file. Any exception,
 * such as one for a missing file, makes the method return false.
 */
using System;
using System.Media;

namespace CalmeVik.BRIMETEC.Common
{
    /// <summary>
    /// 播放 wav 文件
    /// </summary>
    public static class Sound
    {
        /// <summary>
        /// 播放声音文件；SND_ASYNC 时不等播放结束。文件不存在或无法播放时返回 false。
        /// </summary>
        public static bool Play(string fileName, PlaySoundFlags flags)
        {
            try
            {
                SoundPlayer player = new SoundPlayer(fileName);
                if ((flags & PlaySoundFlags.SND_ASYNC) == PlaySoundFlags.SND_ASYNC)
                {
                    player.Play();
                }
                else
                {
                    player.PlaySync();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
