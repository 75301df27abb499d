/*
 * Holds one alarm's number, text and two colours; ToString shows them as number, colon, text.
 */
using System.Drawing;

namespace Maintenance
{
    public class ALARMINFO
    {
        public int alno;
        public string text;
        public Color color;
        public Color colorAck;

        public override string ToString()
        {
            return alno + " : " + text;
        }
    }
}
