namespace Ionic.Zlib
{
    /// <summary>
    /// A bunch of constants used in the Zlib interface.
    /// </summary>
    public static class ZlibConstants
    {
        /// <summary>
        /// The maximum number of window bits for the Deflate algorithm.
        /// </summary>
        public const int WindowBitsDefault = 15;

        #region zlib error codes

        /// <summary>
        /// Zero and the positive codes report progress or the end of the stream; every failure code
        /// is negative.
        /// </summary>
        public const int Z_OK = 0;

        public const int Z_STREAM_END = 1;

        public const int Z_NEED_DICT = 2;

        public const int Z_STREAM_ERROR = -2;

        public const int Z_DATA_ERROR = -3;

        public const int Z_BUF_ERROR = -5;

        #endregion

        public const int WorkingBufferSizeDefault = 16384;
    }
}
