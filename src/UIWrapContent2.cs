using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UIWrapContent whose child list is open to the scroll view that fills and clears it.
/// </summary>
public class UIWrapContent2 : UIWrapContent
{
    /// <summary>
    /// Children being wrapped
    /// </summary>
    public new List<Transform> mChildren
    {
        get { return base.mChildren; }
    }
}
