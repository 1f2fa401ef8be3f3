// Stand-in for SignaturePad's image format enum: the formats the pad's image can be written in.
namespace SignaturePad
{
    public enum SignatureImageFormat
    {
        Png = 0,
    }
}
