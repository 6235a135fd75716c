using UnityEngine;
using TouchControlsKit;

namespace Examples
{
    /// <summary>
    /// Movement, jump and a punch, punch, kick combo. Jump and attack input are collected in Update
    /// and applied to the Rigidbody2D in FixedUpdate.
    /// </summary>
    public class TwoDPlayerControl : MonoBehaviour
    {
        public float moveForce = 365f;
        public float maxSpeed = 5f;
        public bool facingRight = true;
        public bool jump = false;
        public bool attack = false;
        public float jumpForce = 1000f;

        private Transform groundCheck; //проверка земли, на котрой будет стоять персонаж
        public LayerMask whatIsGround;
        public float groundRadious = 0.2f;
        public bool grounded;

        private Animator anim;
        public Animator ninjaAnim; //обращение к аниматору

        public bool firstPunch; //логическая переменная для первого удара
        public bool secondPunch; //логическая переменная для второго удара
        public bool kick; //логическая переменная для пинка


        public BoxCollider2D fist_L; //бокс коллаидер на левом кававерка
        public BoxCollider2D fist_R; //бокс коллайдер на правом кававерка
        public BoxCollider2D foot;  //бокс коллайдер на ноге

        /// <summary>
        /// Starts at 2, but each finished combo resets it to 1, so only the first combo gets the
        /// longer timing.
        /// </summary>
        private float attacktimer = 2f; //таймер выполнения атаки

        private void Awake()
        {
            // A child named groundCheck must exist, or the ground test in Update throws.
            groundCheck = transform.Find("groundCheck"); //местоположденией земли
            anim = GetComponent<Animator>(); //обращение к аниматору игрока
        }

        private void Update()
        {
            grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadious, whatIsGround); //просчитывание физики ,проверка соприкосновения с землей
            //проверка истинности firstPunch
            if (firstPunch)
            {
                attacktimer -= 1 * Time.deltaTime; //снижение секунд атаки в секунду

                //проверка истинности атаки, условие когда attacktimer меньше 0.95f и kick равно ложь, тру для secondPunch
                if (attacktimer < 0.95f && !kick)
                {
                    secondPunch = true;
                }

                // Ending the combo clears every flag and disables all hit colliders, so no hit
                // zone stays active between attacks.
                if (attacktimer <= 0) //проверка, когда attacktimer меньше равно нулю, то таймер включается регенератором до 1
                {
                    attacktimer = 1;

                    firstPunch = false;
                    secondPunch = false;
                    kick = false; //временные рамки  до следующей атаки

                    fist_L.enabled = false; //один кававерка все время выключен, тк атака с двух рук
                    fist_R.enabled = false;
                    foot.enabled = false; //нога тоже выключена

                }
            }

            if (TCKInput.GetButtonDown("jumpButton") && grounded) //проверка нажатия кнопки и присутствии на земле(физика), чтоб персонаж не взлетел
            {
                // FixedUpdate consumes this flag, so a press seen in any frame still reaches the
                // next physics step.
                jump = true; //персонаж готов прыгать
            }

            if (TCKInput.GetButtonDown("attackButton"))
            {
                attack = true;
            }
        }

        //счетчик физических кадров, для изменения скорости бегом и атаки в движении
        private void FixedUpdate()
        {
            //передвижение наших ГГ при помощи TCKInput
            float h = TCKInput.GetAxis("DPad", "Horizontal");
            
            h = Mathf.Clamp(h, -1, 1); //ограничение скорости с -1 до 1

            anim.SetFloat("Speed", Mathf.Abs(h)); //изменение скорости

            // A negative product means the input opposes the motion, so turning around always gets
            // force. Force stops only at full speed in the pressed direction.
            if (h * GetComponent<Rigidbody2D>().velocity.x < maxSpeed) //условие если скорость меньше макс. скорости при произведении с velocity.x 
            {
                ninjaAnim.SetBool("Run", true); //то триггер Бега подтверждается
                GetComponent<Rigidbody2D>().AddForce(Vector2.right * h * moveForce);
            }

            if (Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x) > maxSpeed) //если скорость больше максимальнолго значения скорости, то она автоматически экстренно приводится к максимальному значени скорости H
            {
                ninjaAnim.SetBool("Run", true); //триггер Бега подтвержден
                // Keeps the sign and the vertical speed. For example, vx -7 becomes -5 with the
                // default maxSpeed.
                GetComponent<Rigidbody2D>().velocity = new Vector2(Mathf.Sign(GetComponent<Rigidbody2D>().velocity.x) * maxSpeed, GetComponent<Rigidbody2D>().velocity.y);
            }

            //условия передвижения в право или лево
            if (h > 0 && !facingRight)
            {
                Flip(); //передвижение вправо выполнется при инвертации масшатаба

            }
            else if (h < 0 && facingRight)
            {
                Flip(); //передвижение влево производится при масштабной инвертации
            }

            //условие при котором jump истино то ГГ выполняет триггер Jump
            if (jump)
            {
                ninjaAnim.SetTrigger("Jump"); //переменная прыжка
                // With the default jumpForce, this pushes 1500 upward during one physics step.
                GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, jumpForce * 1.5f));//физика прыжка, кофициенту силы прыжка присвоили 1.5f ,тем самым  придав прыжку реалистичность
                jump = false;
            }

            // This runs after the branches that set Run, so a nearly stopped body ends the step
            // with Run off.
            if (Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x) <= 0.1f) //отменяет анимацию бега при снижении скорости до 0.1f
            {
                ninjaAnim.SetBool("Run", false);

            }

            //условие которое позволяет совершить атаку при нажатии на кнопку
            if (attack)
            {
                attack = false;
                if (!firstPunch)
                //условие если firstPunch ложь то выполнить триггер удара Punch,также активируются кававерка,дальше перемнную удара равно тру, переместить наши кававерка на velocity.x и включить левый коллайдер
                {
                    ninjaAnim.SetTrigger("Punch");
                    firstPunch = true;
                    punchforce();
                    fist_L.enabled = true;
                }
                else if (secondPunch) //условие когда переменная удара равно тур ,то выполнить тригер удара Punch2
                {
                    ninjaAnim.SetTrigger("Punch2"); //удар второй рукой
                    fist_L.enabled = false; //удар начался
                    fist_R.enabled = true;
                    kick = true;
                    secondPunch = false;
                    punchforce();

                }
                //условие пинка, если переменная удара равно тру-выполняет триггер Kick
                else if (kick)
                {
                    fist_R.enabled = false;
                    foot.enabled = true;
                    ninjaAnim.SetTrigger("Kick");
                    // Zeroing the timer ends the combo on the next Update, which turns the foot
                    // collider off again.
                    attacktimer = 0;
                    punchforce();
                    kick = false;
                }
            }
        }


        //инвертация местоположения в пространстве масштабирования  в игровых координатах 
        private void Flip()
        {
            facingRight = !facingRight; //Смена передвижения
            Vector3 theScale = transform.localScale; //Местоположение объекта( локальные координаты трансформа объекта)
            // Child objects mirror with the sprite, so the offsets of attached parts follow the
            // facing.
            theScale.x *= -1; //инвертация объекта (старый объект-> новый объект )
            transform.localScale = theScale; //присвоили местоположению теперь theScale

        }

        //просчитывания силы горизонтального удара в руках НИНДЗЯ
        private void punchforce()
        {
            //условии при котором facingRight ложно-выполняется удар в лево
            if (!facingRight)
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(-600f, 0));
            }
            else if (facingRight) //условии при котором facingRight истино-выполняется удар в право
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(600f, 0));
            }
        }
    }
}
