using UnityEngine;

public class Fix3dTextCS : MonoBehaviour {
	string text;
	public bool tashkeel = true;
	public bool hinduNumbers = true;
	
	UILabel lable;
	// Use this for initialization
	void Start () {
	
		 lable = gameObject.GetComponent<UILabel>();
				

	}
	
	void OnEnable () {
		
		
	}
    void OnDisable()
    {

       
     }
	void Update () {
		if (Input.GetKeyDown(KeyCode.Space))
		{
		}
	}
	
	public int l;
	public int maxCharCount;
    public bool divide;
	public void SetText(string text)
	{
        // SetText can run before Start, so the label is fetched here if still unset.
        if (lable == null)
        {
            lable = gameObject.GetComponent<UILabel>();
        }
		int length = text.Length;
        int i=0;
        if (divide)
        {
            // maxCharCount must be above zero or this never ends; 25 characters with 10 get breaks
            // after the 10th and the 20th character.
            while (length > maxCharCount)
            {
                i += maxCharCount;
                text = text.Insert(i, "- \n");
                i += "- \n".Length;
                length -= maxCharCount;
            }
        }
			lable.text = ArabicSupport.ArabicFixer.Fix(text, tashkeel, hinduNumbers);
		
		
	}
}
