/*
 * Runs the difficulty-select screen: it fades in from black, bounces four difficulty buttons in
 * from the corners and hands each one to InteractionUtils with the name of its handler on this
 * object. Choosing a button, or pressing Escape, starts a coroutine that fades to black and then
 * loads the next scene. A shared flag lets only the first of these actions proceed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class DifficultyMain : MonoBehaviour
{
    public GameObject easyButton;
    public GameObject mediumButton;
    public GameObject hardButton;
    public GameObject expertButton;

    /// <summary>
    /// Set by the first difficulty choice or back press and never cleared, so any later presses do
    /// nothing while the fade and scene load run.
    /// </summary>
    private bool pressed;

    public virtual void Start () {
        StartCoroutine(BlackFader.instance.fadeOut());

        // MoveFrom starts each button offset by these x and y values and animates it back to its
        // placed position. The signs send the four buttons in from four different corners.
        iTween.MoveFrom(easyButton, new Hash{{"x", -13}, {"y", 9}, {"time", 1}, {"delay", 0.5f}, {"easetype", "easeOutBounce"}});
        iTween.MoveFrom(mediumButton, new Hash{{"x", 13}, {"y", 9}, {"time", 1}, {"delay", 0.5f}, {"easetype", "easeOutBounce"}});
        iTween.MoveFrom(hardButton, new Hash{{"x", -13}, {"y", -9}, {"time", 1}, {"delay", 0.5f}, {"easetype", "easeOutBounce"}});
        iTween.MoveFrom(expertButton, new Hash{{"x", 13}, {"y", -9}, {"time", 1}, {"delay", 0.5f}, {"easetype", "easeOutBounce"}});

        InteractionUtils.addObject(easyButton, "onEasyButtonPressed", gameObject);
        InteractionUtils.addObject(mediumButton, "onMediumButtonPressed", gameObject);
        InteractionUtils.addObject(hardButton, "onHardButtonPressed", gameObject);
        InteractionUtils.addObject(expertButton, "onExpertButtonPressed", gameObject);
    }

    private void onEasyButtonPressed () {
        StartCoroutine(onDifficultyChosen(Difficulty.Easy));
    }

    private void onMediumButtonPressed () {
        StartCoroutine(onDifficultyChosen(Difficulty.Medium));
    }

    private void onHardButtonPressed () {
        StartCoroutine(onDifficultyChosen(Difficulty.Hard));
    }

    private void onExpertButtonPressed () {
        StartCoroutine(onDifficultyChosen(Difficulty.Expert));
    }

    /// <summary>
    /// The button's shake and sound play at once, while the save and scene load wait until the
    /// screen is fully black.
    /// </summary>
    private IEnumerator onDifficultyChosen (Difficulty diff) {
        if (!pressed) {
            pressed = true;

            GameObject btn = null;
            switch (diff)
            {
                case Difficulty.Easy:
                    btn = easyButton;
                    break;
                case Difficulty.Medium:
                    btn = mediumButton;
                    break;
                case Difficulty.Hard:
                    btn = hardButton;
                    break;
                case Difficulty.Expert:
                    btn = expertButton;
                    break;
            }

            iTween.ShakePosition(btn, new Hash{{"time", 0.3f}, {"x", 0.2f}});
            btn.audio.Play();

            yield return StartCoroutine(BlackFader.instance.fadeIn());

            // The enum is stored as its integer value.
            Configuration.lastPlayedDifficulty((int)diff);
            Application.LoadLevel(Scenes.PUZZLE_MENU_PRELOADER);
        }
    }


    public virtual void Update () {
        // Skipped while a popup is open, so Escape does not leave the screen behind it.
        if (Input.GetKeyDown(KeyCode.Escape) && !PopupManager.isPopupActive())
            StartCoroutine(backPressed());
    }

    private IEnumerator backPressed () {
        if (!pressed) {
            pressed = true;
            yield return StartCoroutine(BlackFader.instance.fadeIn());
            Application.LoadLevel(Scenes.MAIN_MENU);
        }
    }

    /// <summary>
    /// Undoes the four registrations made in Start.
    /// </summary>
    public virtual void OnDestroy () {
        InteractionUtils.removeObject(easyButton);
        InteractionUtils.removeObject(mediumButton);
        InteractionUtils.removeObject(hardButton);
        InteractionUtils.removeObject(expertButton);
    }
}
