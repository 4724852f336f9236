/*
 * Two-valued flag for whether feedback is positive (Smile) or negative (Frown).
 */
namespace Fantasy.UnqliteExplorer.Contents
{
    public enum FeedbackFlag
    {
        Smile,
        Frown,
    }
}
