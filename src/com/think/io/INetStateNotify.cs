namespace com.think.io
{
    /*
     * What SocketClient tells about the connection (SocketClient.NsNotify), always on the game's thread.
     * NS_StartTick asks for SocketClient.checkTimeout to be called now and then, NS_StopTick stops that.
     */
    public interface INetStateNotify
    {
        void NS_ErrorConnect();
        void NS_ErrorReceive();
        void NS_ErrorSend();
        void NS_Reset();
        void NS_StartTick();
        void NS_StopTick();
        void NS_TimeOutConnect();
        void NS_TimeOutReceive();
        void NS_TimeOutSend();
    }
}
