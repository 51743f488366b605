/*
 * Marks the canvas whose transform becomes the parent of every shown window.
 */
using UnityEngine;

namespace CalsaLio.Windows{
	[RequireComponent(typeof(Canvas))]
	public class WindowCanvas : MonoBehaviour{
	
	    public Transform WindowParent{
	        get { return transform; }
	    }
	}
}
