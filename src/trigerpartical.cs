/*
 * A trigger volume: the player's first entry sets GameManager's entercol and triger flags and
 * halves game speed; leaving hides the volume and its MapMarker and raises PARTICAL.
 */
using UnityEngine;

public class trigerpartical : MonoBehaviour {

    private void OnTriggerEnter(Collider other) {
        // triger latches, so only the first entry per level counts.
        if ((other.gameObject.tag == "Player") && !GameManager.instance.triger) {

           
            GameManager.instance.entercol = true;
            GameManager.instance.triger = true;
            Time.timeScale = 0.5f;
          
        }

    }
    private void OnTriggerExit(Collider other) {

        if (other.gameObject.tag == "Player") {
           
            gameObject.SetActive(false);
            GameManager.instance.PARTICAL = true;
            gameObject.GetComponent<MapMarker>().hide();
        }
    }
}
