using UnityEngine;
using DG.Tweening;
namespace SampleAnime
{
  public class GameController : MonoBehaviour
  {
    public GameObject panel;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void hoge()
    {
      // The panel starts at zero scale and is activated before the tween, so it grows from nothing
      // to full size over 0.5 seconds.
      this.panel.transform.localScale = Vector3.zero;
      this.panel.SetActive(true);
      this.panel.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutExpo);
    }
  }
}
