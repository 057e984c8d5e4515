/*
 * Intro popup of the infinite dungeon: Open plays its motion, and OK hides it and opens the
 * dungeon's change popup.
 */
using UnityEngine;

public class pop_infinite_first : MonoBehaviour
{
    pop_motion   m_UIPOP;

    pop_infinite_dungeon m_POPDungeon;



    //hero
    ////////////


    public void Open()
    {
        m_UIPOP.Play();
    }

	public void OnClick_OK()
    {
        m_POPDungeon.OpenSetStarting();
        this.gameObject.SetActive(false);

    }



    public void Init(pop_infinite_dungeon nPOPDungeon)
    {
        m_UIPOP = transform.GetComponent<pop_motion>();
        m_POPDungeon = nPOPDungeon;
    }
}
