/*
 * Immediate-mode GUI demo: one button writes a fixed Student to a file under Application.dataPath
 * with ES2, one field per tag. The other button reads the four tags back into a new Student, which
 * is then shown as labels.
 */
using UnityEngine;

public class EasySaveDemo1 : MonoBehaviour
{
    public Student student;

    private void OnGUI()
    {
        if (GUI.Button(new Rect(0, 0, 300, 120), "保存"))
        {
            student = new Student();
            student.name = "盘子";
            student.age = 18;
            student.height = 1.9f;
            student.marriage = false;
            string path = Application.dataPath + "/关卡.text";
            // The "?tag=" suffix lets all four values share one file, each under its own tag.
            ES2.Save(student.name, path + "?tag=name");
            ES2.Save(student.age, path + "?tag=age");
            ES2.Save(student.height, path + "?tag=height");
            ES2.Save(student.marriage, path + "?tag=marriage");
        }

        if (GUI.Button(new Rect(300, 0, 300, 120), "读取"))
        {
            string path = Application.dataPath + "/关卡.text";
            student = new Student();
            // Loading by tag makes the order irrelevant; each Load type matches the type saved
            // under that tag.
            student.name = ES2.Load<string>(path + "?tag=name");
            student.height = ES2.Load<float>(path + "?tag=height");
            student.age = ES2.Load<int>(path + "?tag=age");
            student.marriage = ES2.Load<bool>(path + "?tag=marriage");
        }
        // Labels draw only once student holds an object, set by either button above.
        if (student != null)
        {
            GUI.Label(new Rect(0, 120, 300, 120), "姓名:" + student.name);
            GUI.Label(new Rect(0, 150, 300, 120), "身高:" + student.height);
            GUI.Label(new Rect(0, 180, 300, 120), "年龄:" + student.age);
            GUI.Label(new Rect(0, 210, 300, 120), "婚姻:" + student.marriage);

        }
    }

}

public class Student
{
    public string name;
    public int age;
    public float height;
    public bool marriage;
}
