/*
 * Shows the active scene's name in this object's Text, refreshed every frame both in play mode and
 * in the editor.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace Platformer
{
    [RequireComponent(typeof(Text))]
    [ExecuteInEditMode]
    public class NameLevel : MonoBehaviour
    {
        Text _text;

        void Update()
        {
            // Fetched on first use and cached, since no other method assigns the field.
            if (_text == null)
            {
                _text = GetComponent<Text>();
            }

            _text.text = SceneManager.GetActiveScene().name;
        }
    }
}
