// Stand-in for DuloGames UI's UIProgressBar: keeps its fill amount (0..1); nothing is drawn.
using UnityEngine;

namespace DuloGames.UI
{
    public class UIProgressBar : MonoBehaviour
    {
        [SerializeField] float m_FillAmount = 1f;

        public float fillAmount
        {
            get => m_FillAmount;
            set => m_FillAmount = Mathf.Clamp01(value);
        }
    }
}
