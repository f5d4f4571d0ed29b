using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class jointset : MonoBehaviour
{
    HingeJoint2D hingeJoint2D;
    //电机的当前速度
    public float speed;
    //扭矩值
    public float torque;
    // Start is called before the first frame update
    void Start()
    {
        // Set only in Start, so isDoSet needs Start to have run.
        hingeJoint2D = GetComponent<HingeJoint2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.T))
        {

        }
    }


    public void isDoSet(int dir)
    {
        JointMotor2D motor = new JointMotor2D();
        // Sign is inverted: dir 1 drives at -speed, dir -1 at +speed.
        motor.motorSpeed = dir * -speed;
        motor.maxMotorTorque = torque;
        hingeJoint2D.motor = motor;
        //启动协程
        StartCoroutine(WaitDontUse());
        
    }

    /// <summary>
    /// Each call starts its own timer, so the motor is off one second after the earliest pending
    /// call.
    /// </summary>
    IEnumerator WaitDontUse()
    {
        yield return new WaitForSeconds(1);//等待时间
        hingeJoint2D.useMotor = false;
    }
}
