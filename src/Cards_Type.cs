/*
 * Serializable pair of a card value and whether that card is locked.
 */
using System;
[Serializable]
public class Cards_Type
{
    public Card_Ctrl card_type;
    public bool locking;
    public Cards_Type()
    {

    }
}
