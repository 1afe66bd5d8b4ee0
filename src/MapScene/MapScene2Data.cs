/*
 * Holds one MapData and one DivisionData, both null until assigned elsewhere.
 */
using DataSet;
using CoreSystem.SoundManager;

namespace MapScene
{
    public class MapScene2Data
    {
        public MapData mapData;
        public DivisionData divs;

        public MapScene2Data()
        {
            mapData = null;
            divs = null;
        }
    }
}
