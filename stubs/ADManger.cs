// Stand-in for the game's ad service, which is not rebuilt here: Init only says that ads are
// initialised; no ad is ever shown.
using UnityEngine;

public class ADManger
{
    static ADManger _inter;

    public static ADManger inter
    {
        get
        {
            if (_inter == null)
            {
                _inter = new ADManger();
            }
            return _inter;
        }
    }

    public void Init()
    {
        Debug.Log("ADManger: ads initialised (stand-in, no ads are shown)");
    }
}
