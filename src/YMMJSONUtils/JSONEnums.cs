/*
 * Declares a choice of float width and the six kinds of JSON value for YMMJSONUtils.
 */
namespace YMMJSONUtils
{
    public enum FloatSize
    {
        Double,
        Single
    }

    public enum JObjectKind
    {
        Object,
        Array,
        String,
        Number,
        Boolean,
        Null
    }
}
