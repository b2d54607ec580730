/*
 * Copy level details view that stores a callback to run when entering the formation screen.
 */
using UnityEngine;

public interface ICopyLevelDetailsView{
    void SetEnterEmbattleDelegate(System.Action callback);   
}
