/*
 * Window that fills its title, message and button label texts; the label defaults to Ok.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Windows.Windows{
	public class InfoWindow : Window{
	    [SerializeField] Text titleText;
	    [SerializeField] Text messageText;
	    [SerializeField] Text closingButtonText;

	    public void InitWindow(string title, string text, string buttonText = "Ok"){
	        titleText.text = title;
	        messageText.text = text;
	        closingButtonText.text = buttonText;
	    }
	}
}
