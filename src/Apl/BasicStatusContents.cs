/*
 * Names the three basic status kinds, which count from zero.
 */
namespace SELLEZO.p5069_62.Apl
{
    enum BasicStatusContents
    {
        Position,
        Speed,
        Thrust
    }
}
