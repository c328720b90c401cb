using System;

namespace ZENLEVIK.SelneVan.TcpSockePublic
{
    /// <summary>
    /// TCP 数据传递事件传参类
    /// </summary>
    public class NetTcpClientEventArgs : EventArgs
    {
        /// <summary>
        /// The parameterless constructor gives an empty array, never null.
        /// </summary>
        private readonly byte[] _revBuffer;

        /// <summary>
        /// 构造
        /// </summary>
        public NetTcpClientEventArgs()
        {
            _revBuffer = new byte[0];
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="revBuffer">存储地址</param>
        public NetTcpClientEventArgs(byte[] revBuffer)
        {
            // The array is kept as given, not copied, so later changes by the caller show through
            // Receive.
            _revBuffer = revBuffer;
        }

        /// <summary>
        /// 接受到的数据
        /// </summary>
        public byte[] Receive
        {
            get
            {
                return _revBuffer;
            }
        }
    }
}
