/*
 * Lets ExtraEventHandler ask a scene handler, such as ExtraHHandler, to build one entry's button
 * data.
 */
using System;
using System.Collections.Generic;
using Random = System.Random;
namespace ExtraScene
{
    public interface IExtraEventHandler
    {

        ButtonDatas GetButtonDatas(int nx, List<DataSet.ExtraDataSet> dat);
    }
}
