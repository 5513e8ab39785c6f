/// <summary>
/// Load clears Head, hands it the state's cursor by reference and copies Position into Tail;
/// Refresh moves that cursor forward through Advance.
/// </summary>
internal struct ChannelPair
{
    public Reader Head;
    public TrUnion Tail;
    internal void Refresh(ref ChannelState a)
    {
        a.Advance();
    }
    internal void Load(ref ChannelState a)
    {
        this.Head = default(Reader);
        this.Head.olf(ref a.Cursor);
        this.Tail = a.Position;
    }
    internal struct ChannelState
    {
        public Reader.ReaderState Cursor;
        public TrUnion Position;
        internal void Advance()
        {
            Cursor.olk();
        }
    }
}
