namespace Velroren.Petrel.Log.IO.Las
{
    using Velroren.Petrel.Log.Basics;
    using System;

    /// <summary>
    /// ChannelProvider.
    /// </summary>
    internal static class ChannelProvider
    {
        /// <summary>
        /// A data channel.
        /// </summary>
        /// <param name="code">The channel code.</param>
        /// <param name="displayCode">This code to be displayed.</param>
        /// <param name="type">The actual type of channel values.</param>
        /// <param name="unit">The unit of this channel.</param>
        /// <param name="logCode">The curve on top of this channel.</param>
        /// <param name="format">The format of the this channel.</param>
        /// <param name="rank">The rank of this channel.</param>
        /// <param name="description">The description of this channel.</param>
        /// <param name="groupbychannel">The group by channel.</param>
        /// <returns>A new Data Channel instance.</returns>
        public static DataChannelInfo CreateChannel(
            string code,
            string displayCode,
            Type type,
            string unit,
            string logCode,
            string format,
            int rank,
            string description,
            IChannel groupbychannel)
        {
            // A group-by channel that is not an IIndexChannel becomes null, and the data channel
            // then has no index.
            DataChannelInfo dataChannel = new DataChannelInfo(
                                                                code,
                                                                displayCode,
                                                                unit,
                                                                logCode,
                                                                rank,
                                                                format,
                                                                type,
                                                                description,
                                                                groupbychannel as IIndexChannel);
            return dataChannel;
        }

        /// <summary>
        /// An index channel
        /// </summary>
        /// <param name="code">The channel code.</param>
        /// <param name="displayCode">This code to be displayed.</param>
        /// <param name="type">The actual type of values.</param>
        /// <param name="unit">The unit of this channel.</param>
        /// <param name="logCode">This channel code available as parameter.</param>
        /// <param name="format">The format of the this channel.</param>
        /// <param name="description">The description of this channel.</param>
        /// <returns>A new instance of IndexChannel.</returns>
        public static IndexChannelInfo CreateExplicitIndexChannel(string code, string displayCode, Type type, string unit, string logCode, string format, string description)
        {
            // Index channels are always created with rank 0.
            IndexChannelInfo explicitIndexChannel = new IndexChannelInfo(code, displayCode, unit, logCode, format, type, description);
            return explicitIndexChannel;
        }

        /// <summary>
        /// An index channel
        /// </summary>
        /// <param name="code">The channel code.</param>
        /// <param name="displayCode">This code to be displayed.</param>
        /// <param name="unit">The unit of this channel.</param>
        /// <param name="logCode">This channel code available as parameter.</param>
        /// <param name="format">The format of the this channel.</param>
        /// <param name="description">The description of this channel.</param>
        /// <param name="secondaryIndexValues">All secondary index values in the lasfile.</param>
        /// <returns>A new SecondaryIndexChannel</returns>
        public static SecondaryIndexChannelInfo CreateSecondaryExplicitIndexChannel(string code, string displayCode, string unit, string logCode, string format, string description, double[] secondaryIndexValues)
        {
            // Secondary index channels are always typed as double, and the passed
            // secondaryIndexValues are not given to the constructor.
            SecondaryIndexChannelInfo explicitIndexChannel = new SecondaryIndexChannelInfo(code, displayCode, unit, logCode, format, typeof(double), description, secondaryIndexValues);
            return explicitIndexChannel;
        }
    }
}
