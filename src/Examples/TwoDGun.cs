using UnityEngine;
using TouchControlsKit;

namespace Examples
{
    /// <summary>
    /// Fires a projectile in the direction the TwoDPlayerControl on the root object is facing.
    /// </summary>
    public class TwoDGun : MonoBehaviour
    {
        public Rigidbody2D rocket; //местоположение и тип объекта, который будет выпущен НИНДЗЕЙ при нажатии на кнопку

        public float speed = 20f; //скорость, с которой он вылетит
        private TwoDPlayerControl playerCtrl; //обращение к скрипту с контроллера
        private Animator anim; //действия аниматора

        private void Awake()
        {
            // Both lookups go through the root, so this object must be inside the player's
            // hierarchy.
            anim = transform.root.gameObject.GetComponent<Animator>(); //обращение к анимтору НИНДЗИ
            playerCtrl = transform.root.GetComponent<TwoDPlayerControl>();//обращение к контроллеру НИНДЗИ
        }

        private void Update()
        {
            //условии, при котором ГГ будет выпускать объект через кнопку
            if (TCKInput.GetButtonDown("shootButton"))
            {
                anim.SetTrigger("Shoot"); //обращение к анимации Shoot
                if (playerCtrl.facingRight)
                {
                    Rigidbody2D rocketInstance = Instantiate(rocket, transform.position, Quaternion.Euler(Vector3.zero));
                    rocketInstance.velocity = new Vector2(speed, 0);
                }
                else
                {
                    // When facing left, the copy is turned 180 degrees and given the negated
                    // speed, so the sprite and the motion agree.
                    Rigidbody2D rocketInstance = Instantiate(rocket, transform.position, Quaternion.Euler(new Vector3(0, 0, 180f)));
                    rocketInstance.velocity = new Vector2(-speed, 0);
                }
            }
        }
    }
}
