using System;

namespace CalmeVik.BRIMETEC.Common
{
    /// <summary>
    /// 播放声音的方式
    /// </summary>
    [Flags]
    public enum PlaySoundFlags
    {
        /// <summary>
        /// 异步播放
        /// </summary>
        SND_ASYNC = 0x0001,
        /// <summary>
        /// 参数是文件名
        /// </summary>
        SND_FILENAME = 0x00020000
    }
}
