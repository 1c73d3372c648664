/*
 * Defines placing sentinel values, a four-level state scale and the three kinds of value the graph
 * can show.
 */
namespace OddsTrendVisualizer
{
    internal enum Chakujun
    {
        None = 0,
        Mikakutei = 100,
        Torikeshi = 1000
    }

    internal enum State
    {
        Normal = 0,

        Processing = 1,

        Notice = 2,

        Error = 3

    }

    internal enum GraphKind
    {
        Odds,
        Percentage,
        Ninki
    }
}
