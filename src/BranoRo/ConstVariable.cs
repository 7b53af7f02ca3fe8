namespace BranoRo
{
    public delegate void HandleData(byte[] data);
}
