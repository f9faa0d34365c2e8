/*
 * Runs the stage-select screen. Stage 1 is always playable, and stages 2 and 3 unlock once a
 * running total saved in PlayerPrefs, one key per stage, reaches its border. Scores go into the
 * stage-2 total until stage 2 opens, and into the stage-3 total after that. Each stage shows
 * progress on a main slider and a preview slider: tweens change float fields, and Update copies
 * those fields into the sliders every frame. CheckOpenedStartButton lays out the screen from the
 * saved totals, SetOpenedStartButton adds a score and plays the unlock sequence, and callers poll
 * the level taps with checkTap and SetLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StartButton : MonoBehaviour
{
  public GameObject stage1StartButtonBodyGameObject;
  public GameObject stage1StartButtonShadowGameObject;
  public GameObject stage2StartButtonBodyGameObject;
  public GameObject stage2StartButtonShadowGameObject;
  public GameObject stage3StartButtonBodyGameObject;
  public GameObject stage3StartButtonShadowGameObject;

  public GameObject road1To2GameObject;
  public GameObject road2To3GameObject;

  public GameObject stage1TotalScoreGameObject;
  public GameObject stage2TotalScoreGameObject;

  public Slider stage1TotalScoreSlider;
  public Slider stage2TotalScoreSlider;

  public Slider stage1TotalScoreTmpSlider;
  public Slider stage2TotalScoreTmpSlider;

  public Sprite stage1StartButtonOpenedSprite;

  public Sprite stage2StartButtonOpenedSprite;
  public Sprite stage2StartButtonClosedSprite;

  public Sprite stage3StartButtonOpenedSprite;
  public Sprite stage3StartButtonClosedSprite;

  /// <summary>
  /// Raised by an OnClickLevel handler and lowered only by SetFalseFlag.
  /// </summary>
  public bool startButtonFlag = false;
  public bool level1Flag = false;
  public bool level2Flag = false;
  public bool level3Flag = false;

  // 南京錠の鍵画像のオブジェクト
  public GameObject stage2BlockKeyGameObject;
  public GameObject stage3BlockKeyGameObject;

  public GameObject stage2StartButtonBlockGameObject;
  public GameObject stage3StartButtonBlockGameObject;

  /// <summary>
  /// Set true by CheckStartButtonOpenFlag from the saved totals, or at the end of an unlock
  /// sequence. Nothing in this class sets them back to false.
  /// </summary>
  public bool stage2StartButtonOpenedFlag = false;
  public bool stage3StartButtonOpenedFlag = false;

  public int stage2StartButtonOpenScoreBorder;
  public int stage3StartButtonOpenScoreBorder;

  /// <summary>
  /// PlayerPrefs keys for the two running totals. The stage-2 total collects scores while stage 2
  /// is locked, and the stage-3 total collects them after that.
  /// </summary>
  private string stage2StartButtonOpenScoreKey = "stage2StartButtonOpenScoreKey";
  private string stage3StartButtonOpenScoreKey = "stage3StartButtonOpenScoreKey";

  // アニメーション関連
  public Ease startButtonEase;
  public float startButtonEaseTime;
  public float startButtonEaseScale;

  // スライダーのアニメーション用
  public float stage1TotalScoreSliderValue;
  public float stage2TotalScoreSliderValue;

  /// <summary>
  /// Preview values for the Tmp sliders. An unlock tween moves these before the main values, so the
  /// preview bar leads the main bar.
  /// </summary>
  public float stage1TotalScoreTmpSliderValue;
  public float stage2TotalScoreTmpSliderValue;

  /// <summary>
  /// Shows each saved total as a fraction of its border, so 600 of 1000 gives 0.6. Slider clamps
  /// the value to its range, so a total past the border shows a full bar.
  /// </summary>
  void Start()
  {
    // スライダーの初期設定
    float stage2StartButtonOpenScore = PlayerPrefs.GetFloat(stage2StartButtonOpenScoreKey, 0); //まずPlayerPrefsから値を取り出し
    this.stage1TotalScoreSliderValue = stage2StartButtonOpenScore / this.stage2StartButtonOpenScoreBorder;
    this.stage1TotalScoreSlider.value = this.stage1TotalScoreSliderValue;

    float stage3StartButtonOpenScore = PlayerPrefs.GetFloat(stage3StartButtonOpenScoreKey, 0); //まずPlayerPrefsから値を取り出し
    this.stage2TotalScoreSliderValue = stage3StartButtonOpenScore / this.stage3StartButtonOpenScoreBorder;
    this.stage2TotalScoreSlider.value = this.stage2TotalScoreSliderValue;
  }

  /// <summary>
  /// Each frame only the pair of sliders for the stage being unlocked is updated: stage 1's while
  /// stage 2 is locked, stage 2's while stage 3 is locked, and none once both are open. The open
  /// flag is set only at the end of an unlock sequence, so stage 1's sliders keep updating through
  /// that whole sequence.
  /// </summary>
  void Update()
  {
    if (!stage2StartButtonOpenedFlag)
    {
      this.stage1TotalScoreSlider.value = this.stage1TotalScoreSliderValue;
      this.stage1TotalScoreTmpSlider.value = this.stage1TotalScoreTmpSliderValue;
      return;
    }
    if (!stage3StartButtonOpenedFlag)
    {
      this.stage2TotalScoreSlider.value = this.stage2TotalScoreSliderValue;
      this.stage2TotalScoreTmpSlider.value = this.stage2TotalScoreTmpSliderValue;
    }
  }

  public bool checkTap()
  {
    return this.startButtonFlag;
  }

  public void SetFalseFlag()
  {
    this.startButtonFlag = false;
    this.level1Flag = false;
    this.level2Flag = false;
    this.level3Flag = false;
  }

  /// <summary>
  /// Returns the first raised flag in the order level1, level2, level3, or an empty string when
  /// none is raised.
  /// </summary>
  public string SetLevel()
  {
    string exLevelString = string.Empty;
    if (level1Flag)
    {
      exLevelString = "level1";
    }
    else if (level2Flag)
    {
      exLevelString = "level2";
    }
    else if (level3Flag)
    {
      exLevelString = "level3";
    }
    return exLevelString;
  }

  public void OnClickLevel1()
  {
    this.startButtonFlag = true;
    this.level1Flag = true;
  }

  public void OnClickLevel2()
  {
    // A tap on a locked stage is ignored and leaves startButtonFlag unchanged.
    if (!this.stage2StartButtonOpenedFlag) { return; }
    this.startButtonFlag = true;
    this.level2Flag = true;
  }

  public void OnClickLevel3()
  {
    if (!this.stage3StartButtonOpenedFlag) { return; }
    this.startButtonFlag = true;
    this.level3Flag = true;
  }

  /// <summary>
  /// Sets the layout from the saved totals without animation. If stage 2 is locked, it shows stage
  /// 1's progress, key and block, hides stage 2's button, and collapses both roads to zero width.
  /// It then returns without touching stage 3's objects. Otherwise it shows stage 2's button and
  /// makes the same choice for stage 3.
  /// </summary>
  public void CheckOpenedStartButton()
  {
    CheckStartButtonOpenFlag();
    // 2ステージ目が開いている場合と開いていない場合で処理を変える
    if (this.stage2StartButtonOpenedFlag)
    {
      stage1TotalScoreGameObject.GetComponent<CanvasGroup>().alpha = 0;

      stage2BlockKeyGameObject.GetComponent<CanvasGroup>().alpha = 0;
      stage2StartButtonBlockGameObject.GetComponent<CanvasGroup>().alpha = 0;
      stage2StartButtonBodyGameObject.GetComponent<CanvasGroup>().alpha = 1f;
      stage2StartButtonShadowGameObject.GetComponent<CanvasGroup>().alpha = 1.0f;

      // Roads are revealed by x scale, where 1 draws the road fully and 0 collapses it.
      road1To2GameObject.transform.localScale = new Vector3(1, 1, 0);
      stage2StartButtonBlockGameObject.SetActive(false);
    }
    else
    {
      float stage2StartButtonOpenScore = PlayerPrefs.GetFloat(stage2StartButtonOpenScoreKey, 0); //まずPlayerPrefsから値を取り出し
      stage1TotalScoreSlider.value = stage2StartButtonOpenScore / this.stage2StartButtonOpenScoreBorder;
      // Both bars get the same value, so the preview and main sliders start level.
      stage1TotalScoreTmpSlider.value = stage2StartButtonOpenScore / this.stage2StartButtonOpenScoreBorder;
      stage1TotalScoreGameObject.GetComponent<CanvasGroup>().alpha = 1;

      stage2BlockKeyGameObject.GetComponent<CanvasGroup>().alpha = 1;
      stage2StartButtonBlockGameObject.GetComponent<CanvasGroup>().alpha = 1;
      stage2StartButtonBlockGameObject.SetActive(true);

      stage2StartButtonBodyGameObject.GetComponent<CanvasGroup>().alpha = 0f;
      stage2StartButtonShadowGameObject.GetComponent<CanvasGroup>().alpha = 0f;

      road1To2GameObject.transform.localScale = new Vector3(0, 1, 0);
      stage2TotalScoreGameObject.GetComponent<CanvasGroup>().alpha = 0;
      road2To3GameObject.transform.localScale = new Vector3(0, 1, 0);
      return;
    }

    // 3ステージ目が開いている場合と開いていない場合で処理を変える
    if (this.stage3StartButtonOpenedFlag)
    {
      stage2TotalScoreGameObject.GetComponent<CanvasGroup>().alpha = 0;

      stage3BlockKeyGameObject.GetComponent<CanvasGroup>().alpha = 0;
      stage3StartButtonBlockGameObject.GetComponent<CanvasGroup>().alpha = 0;
      stage3StartButtonBodyGameObject.GetComponent<CanvasGroup>().alpha = 1f;
      stage3StartButtonShadowGameObject.GetComponent<CanvasGroup>().alpha = 1.0f;

      road2To3GameObject.transform.localScale = new Vector3(1, 1, 0);
      stage3StartButtonBlockGameObject.SetActive(false);
    }
    else
    {
      float stage3StartButtonOpenScore = PlayerPrefs.GetFloat(stage3StartButtonOpenScoreKey, 0); //まずPlayerPrefsから値を取り出し
      stage2TotalScoreSlider.value = stage3StartButtonOpenScore / this.stage3StartButtonOpenScoreBorder;
      stage2TotalScoreTmpSlider.value = stage3StartButtonOpenScore / this.stage3StartButtonOpenScoreBorder;
      stage2TotalScoreGameObject.GetComponent<CanvasGroup>().alpha = 1;

      stage3BlockKeyGameObject.GetComponent<CanvasGroup>().alpha = 1;
      stage3StartButtonBlockGameObject.GetComponent<CanvasGroup>().alpha = 1;
      stage3StartButtonBlockGameObject.SetActive(true);

      stage3StartButtonBodyGameObject.GetComponent<CanvasGroup>().alpha = 0f;
      stage3StartButtonShadowGameObject.GetComponent<CanvasGroup>().alpha = 0f;

      road2To3GameObject.transform.localScale = new Vector3(0, 1, 0);
    }
  }

  /// <summary>
  /// スコアを総スコアに加算し、
  /// ステージ開幕ボタンが開く条件を満たしていないか確認する処理です
  /// 条件を満たしていれば、ステージ開幕ボタンが"開く"処理を行う
  /// </summary>
  public void SetOpenedStartButton(int score)
  {
    // Adds the score to whichever total is still collecting: the stage-2 total while stage 2 is
    // locked, otherwise the stage-3 total while stage 3 is locked. With both stages open, the
    // score is not stored. Any surplus past a border stays in that total and is not carried into
    // the next.
    if (!this.stage2StartButtonOpenedFlag)
    {
      float stage2StartButtonOpenScore = PlayerPrefs.GetFloat(stage2StartButtonOpenScoreKey, 0); //まずPlayerPrefsから値を取り出し
      // The new total goes into PlayerPrefs before any animation starts. The old value and the
      // score captured here are reused by every step below.
      PlayerPrefs.SetFloat(stage2StartButtonOpenScoreKey, stage2StartButtonOpenScore + score); //取り出した値に加算

      // 0.5秒後に0.8秒かけて仮スライダーの値をアニメーションさせる
      DOTween.To(
        () => this.stage1TotalScoreTmpSliderValue,
        (num) => this.stage1TotalScoreTmpSliderValue = num,
        (stage2StartButtonOpenScore + score) / this.stage2StartButtonOpenScoreBorder,
        0.8f
      ).SetDelay(0.5f).OnComplete(() => {

        // 1.2秒かけてスライダーの値をアニメーションさせる
        DOTween.To(
          () => this.stage1TotalScoreSliderValue,
          (num) => this.stage1TotalScoreSliderValue = num,
          (stage2StartButtonOpenScore + score) / this.stage2StartButtonOpenScoreBorder,
          1.2f
        ).OnComplete(() => {

          // Unlocking starts only after the main slider finishes. With a border of 1000, a stored
          // 600 and a score of 500, the total is 1100: both bars tween toward 1.1 and the unlock
          // runs. A score of 300 gives 900, which moves the bars to 0.9 and stops here.
          if (stage2StartButtonOpenScore + score >= this.stage2StartButtonOpenScoreBorder)
          {
            // Each step starts from the previous step's OnComplete: the road grows (1 s), the key
            // fades (1 s), then the button and shadow fade in (1 s), then the score texts swap (1
            // s). Adding the 0.5 s delay and the 0.8 s and 1.2 s slider tweens, the sequence lasts
            // about 6.5 s.
            road1To2GameObject.transform.DOScale(
              new Vector3(1.0f, 1.0f, 1.0f),
              1.0f
            ).OnComplete(() => {
              // 南京錠の鍵の画像が1.0sかけて(α値:1→0)
              stage2BlockKeyGameObject.GetComponent<CanvasGroup>().DOFade(0, 1.0f)
              .OnComplete(() => {
                // stage2Blockメイン画像が0.8秒かけて(α値:1→0)
                // stage2StartButtonBodyが1.0秒間(α値:0→1)
                // stage2StartButtonShadowが1.0秒間をかけて(α値:0→1)
                stage2StartButtonBlockGameObject.GetComponent<CanvasGroup>().DOFade(0, 0.8f);
                stage2StartButtonBodyGameObject.GetComponent<CanvasGroup>().DOFade(1.0f, 1.0f);
                stage2StartButtonShadowGameObject.GetComponent<CanvasGroup>().DOFade(1.0f, 1.0f)
                .OnComplete(() => {
                  // 1ステージ目の総スコアテキストのα値が1.0sかけて(1→0)
                  // 2ステージ目の総スコアテキストのα値が1.0sかけて(0→1)
                  stage1TotalScoreGameObject.GetComponent<CanvasGroup>().DOFade(0, 1.0f);
                  stage2TotalScoreGameObject.GetComponent<CanvasGroup>().DOFade(1.0f, 1.0f)
                  .OnComplete(() => {
                    Scale(this.stage2StartButtonBodyGameObject, this.stage2StartButtonShadowGameObject);
                    this.stage2StartButtonBlockGameObject.SetActive(false);
                    // The stage counts as open only here, so OnClickLevel2 ignores taps until the
                    // whole chain has played.
                    this.stage2StartButtonOpenedFlag = true;
                  });
                });
              });
            });
          }
        });
      });
    }
    // 3ステージ目がまだ開いていない場合
    else if (!this.stage3StartButtonOpenedFlag)
    {
      // Follows the stage-2 pattern, using the stage-3 key, border, sliders and objects.
      float stage3StartButtonOpenScore = PlayerPrefs.GetFloat(stage3StartButtonOpenScoreKey, 0); //まずPlayerPrefsから値を取り出し
      PlayerPrefs.SetFloat(stage3StartButtonOpenScoreKey, stage3StartButtonOpenScore + score); //取り出した値に加算

      // 0.5秒後に0.8秒かけて仮スライダーの値をアニメーションさせる
      DOTween.To(
        () => this.stage2TotalScoreTmpSliderValue,
        (num) => this.stage2TotalScoreTmpSliderValue = num,
        (stage3StartButtonOpenScore + score) / this.stage3StartButtonOpenScoreBorder,
        0.8f
      ).SetDelay(0.5f).OnComplete(() => {

        // 1.2秒かけてスライダーの値をアニメーションさせる
        DOTween.To(
          () => this.stage2TotalScoreSliderValue,
          (num) => this.stage2TotalScoreSliderValue = num,
          (stage3StartButtonOpenScore + score) / this.stage3StartButtonOpenScoreBorder,
          1.2f
        ).OnComplete(() => {

          if (stage3StartButtonOpenScore + score >= this.stage3StartButtonOpenScoreBorder)
          {
            road2To3GameObject.transform.DOScale(
              new Vector3(1.0f, 1.0f, 1.0f),
              1.0f
            ).OnComplete(() => {
              // 南京錠の鍵の画像が1.0sかけて(α値:1→0)
              stage3BlockKeyGameObject.GetComponent<CanvasGroup>().DOFade(0, 1.0f)
              .OnComplete(() => {
                // stage3Blockメイン画像が0.8秒かけて(α値:1→0)
                // stage3StartButtonBodyが1.0秒間(α値:0→1)
                // stage3StartButtonShadowが1.0sをかけて(α値:0→1)
                stage3StartButtonBlockGameObject.GetComponent<CanvasGroup>().DOFade(0, 0.8f);
                stage3StartButtonBodyGameObject.GetComponent<CanvasGroup>().DOFade(1.0f, 1.0f);
                stage3StartButtonShadowGameObject.GetComponent<CanvasGroup>().DOFade(1.0f, 1.0f)
                .OnComplete(() => {

                  // 2ステージ目の総スコアテキストのα値が1.0sかけて(1→0)
                  stage2TotalScoreGameObject.GetComponent<CanvasGroup>().DOFade(0, 1.0f);
                  // The flag is set right after the shadow fade, without waiting for the text
                  // fade, so stage 3 opens about 5.5 s after the call.
                  Scale(this.stage3StartButtonBodyGameObject, this.stage3StartButtonShadowGameObject);
                  this.stage3StartButtonBlockGameObject.SetActive(false);
                  this.stage3StartButtonOpenedFlag = true;
                });
              });
            });
          }
        });
      });
    }
  }

  /// <summary>
  /// 保存されている総スコアを見て
  /// ステージ開幕ボタンが解放されているかチェックする処理
  /// </summary>
  private void CheckStartButtonOpenFlag()
  {
    // 総合スコアがBorderを超えていたら2ステージ目を開く
    float stage2StartButtonOpenScore = PlayerPrefs.GetFloat(stage2StartButtonOpenScoreKey, 0);
    // Flags are only raised here, never lowered, and a total exactly equal to the border counts as
    // reached.
    if (stage2StartButtonOpenScore >= this.stage2StartButtonOpenScoreBorder)
    {
      this.stage2StartButtonOpenedFlag = true;
    }

    // 2ステージ目の総合スコアがBorderを超えていたら3ステージ目を開く
    float stage3StartButtonOpenScore = PlayerPrefs.GetFloat(stage3StartButtonOpenScoreKey, 0);
    if (stage3StartButtonOpenScore >= this.stage3StartButtonOpenScoreBorder)
    {
      this.stage3StartButtonOpenedFlag = true;
    }
  }

  /// <summary>
  /// 開幕ボタンのスケーリングを行う
  /// </summary>
  public void ButtonScaling()
  {
    // Stages 2 and 3 pulse only if their flags are already set when this is called. A stage opened
    // later starts pulsing at the end of its unlock sequence.
    Scale(this.stage1StartButtonBodyGameObject, this.stage1StartButtonShadowGameObject);
    // 開放済みならスケーリングを行う
    if (this.stage2StartButtonOpenedFlag)
    {
      Scale(this.stage2StartButtonBodyGameObject, this.stage2StartButtonShadowGameObject);
    }
    if (this.stage3StartButtonOpenedFlag)
    {
      Scale(this.stage3StartButtonBodyGameObject, this.stage3StartButtonShadowGameObject);
    }
  }

  /// <summary>
  /// Used for the first pulse and again at the end of each unlock sequence. Each object scales x
  /// and y to startButtonEaseScale and back over startButtonEaseTime.
  /// </summary>
  private void Scale(GameObject startButtonBodyGameObject, GameObject startButtonShadowGameObject)
  {
    // 見た目上の当たり判定があるメインオブジェクトと
    // 触れている雰囲気を出す影オブジェクトのスケールをアニメーションさせる
    startButtonBodyGameObject.transform
      .DOScale(new Vector2(this.startButtonEaseScale, this.startButtonEaseScale), this.startButtonEaseTime)
      .SetLoops(-1, LoopType.Yoyo)
      .SetEase(startButtonEase);

    startButtonShadowGameObject.transform
        .DOScale(new Vector2(this.startButtonEaseScale, this.startButtonEaseScale), this.startButtonEaseTime)
        .SetLoops(-1, LoopType.Yoyo)
        .SetEase(startButtonEase);
  }
}
