/*
 * Saloon event ids for move, add, load all and remove, plus a chat id.
 */
using UnityEngine;

public enum SaloonEventEnum
{
    Move = 0, 
    Add,      
    LoadAll  ,
    Remove   ,
}

public enum SaloonChatEnum
{
    ShowPopSayContent = 0,
}
