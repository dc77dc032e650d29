/*
 * Kinds of article, stored as bytes; the services pass them to SQL as ints.
 */
namespace GaltaRia.Library
{
    public enum ArticleType : byte
    {
        NEWS = 1,
        ANNOUNCEMENT = 2
    }
}
