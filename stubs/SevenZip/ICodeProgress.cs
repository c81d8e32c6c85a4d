// Stand-in for the LZMA SDK's SevenZip.ICodeProgress: what a coder reports its progress to.
namespace SevenZip
{
    public interface ICodeProgress
    {
        void SetProgress(long inSize, long outSize);
    }
}
