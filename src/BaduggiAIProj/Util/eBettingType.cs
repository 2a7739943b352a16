/*
 * Five betting choices, numbered 0 for BBING to 4 for CHECK.
 */
namespace BaduggiAIProj.Util
{
    public enum eBettingType
    {
        BBING,
        CALL,
        HALF,
        DIE,
        CHECK
    }
}
