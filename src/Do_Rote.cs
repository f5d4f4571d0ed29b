/*
 * A reward popup: it fades its image, background and text in over 0.4 s, spins the image half a
 * turn in 0.5 s, then applies a random heal, speed change or damage and fades out one second
 * later.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Do_Rote : MonoBehaviour
{
    public Image Back_Image_Obj; 
    public GameObject Image_Obj;
    public Text Text_Obj;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Do_Am()
    {
        Image_Obj.GetComponent<Image>().DOFade(1,0.4f);
        Back_Image_Obj.DOFade(1, 0.4f);
        Text_Obj.DOFade(1, 0.4f);

        Image_Obj.transform.DOLocalRotate(new Vector3(0,0,-180), 0.5f).OnComplete(()=> {

            // Random.Range with ints excludes the upper bound, so roll is 0..4: heal on 0-1, speed
            // on 2-3, damage on 4 (2/5, 2/5, 1/5).
            int roll = Random.Range(0,5);
            if (roll <= 1)
            {
                Text_Obj.text = "恢复2点生命";
                
                View_manger.Instace.Add_Heath(2);
            }
            else if (roll <= 3 && roll > 1)
            {
                Text_Obj.text = "移动速度增加";
                // These assign fixed speed values instead of adding to them, so a second speed
                // roll changes nothing.
                Game_Manger.game_Manger.Speed = 5.5f;
                Game_Manger.game_Manger.Add_Speed = 7f;
                Game_Manger.game_Manger.NormSpeed = 4.3f;
                Game_Manger.game_Manger.Nor_Add_Speed = 6f;
            }
            else
            {
                Text_Obj.text = "受到1点伤害";
                View_manger.Instace.Remove_Heath(1);
            }
            // Invoke finds DoEnd by its name string, so renaming the method stops the fade-out.
            Invoke("DoEnd", 1);
        });
    }

    public void DoEnd() 
    {
        Image_Obj.GetComponent<Image>().DOFade(0,2).OnComplete(()=> {
            // Only the image's 2 s fade deactivates the popup; the other two fades have the same
            // length.
            gameObject.SetActive(false);
        });
        Back_Image_Obj.DOFade(0, 2);
        Text_Obj.DOFade(0, 2);
    }
}
