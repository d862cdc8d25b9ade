/*
 * Runs the garage. The selected car prefab is spawned on a display stand with its sound and user
 * input off and full brake applied, and the stand shows either a buy button with the price or a
 * drive button. Next and Prev wrap around the list. Buy opens a confirmation when the money covers
 * the price, and Confirm marks the car as bought and saves the lower balance. SetCar saves the
 * index the driving scene spawns, and Reset deletes all saved data and reloads the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GarageManager : MonoBehaviour {

    public GameObject[] cars;
    int car_i;

    GameObject car;

    public GameObject button_buy;
    public GameObject button_drive;

    public GameObject grp_confirm;

    public int money = 2000;

	// Use this for initialization
	void Awake () {

        if (PlayerPrefs.HasKey("money"))
        {
            money = PlayerPrefs.GetInt("money");
        }
        else
            money = 2000;

        if (PlayerPrefs.HasKey("car"))
        {
            car_i = PlayerPrefs.GetInt("car");
        }
        else
        {
            car_i = 0;
        }

        // Spawns the display car before the confirm group is hidden, so the stand is filled on
        // entry.
        UpdateUI();

        grp_confirm.SetActive(false);
	}

    void Update()
    {
        // car stays null until UpdateUI has spawned a car.
        if (car != null)
        {
            // Keeps the display car aligned with CarDisplay each frame; the brake below holds it
            // in place.
            car.transform.rotation = GameObject.Find("CarDisplay").transform.rotation;

            // apply full brake
            car.GetComponent<CarControl>().brakeInput = 500;
        }
            
    }

    /// <summary>
    /// Only the entry whose index equals car_i is spawned, so one car is on display at a time.
    /// </summary>
    void UpdateUI()
    {
        GameObject.Find("txt_money").GetComponent<Text>().text = "$" + money.ToString();

        for (int i = 0; i < cars.Length; i++)
        {
            if(i==car_i)
            {
                // Removes the previous car before spawning the next, so switching cars doesn't
                // stack them.
                if (car != null)
                    Destroy(car);

                car = (GameObject)Instantiate(cars[i], GameObject.Find("CarDisplayPoint").transform.position, Quaternion.Euler(0, gameObject.transform.eulerAngles.y, 0));
                car.transform.parent = GameObject.Find("CarDisplay").transform;
                car.GetComponent<CarSound>().enabled = false;
                car.GetComponent<CarControl>().readUserInput = false;

                // stop audio
                GameObject.Find("Audio").SetActive(false);

                // Toggle buy/drive button
                if(car.GetComponent<CarInfo>().bought == 1)
                {
                    // A bought value of 1 means the car is owned, so it can be driven instead of
                    // bought.
                    button_drive.SetActive(true);
                    button_buy.SetActive(false);
                }
                else
                {
                    button_drive.SetActive(false);
                    button_buy.SetActive(true);

                    GameObject.Find("txt_price").GetComponent<Text>().text = "$" + cars[i].GetComponent<CarInfo>().price.ToString();
                }

                // Car info
                string info = cars[i].GetComponent<CarInfo>().brand + "\n\nmax speed: " + (cars[i].GetComponent<CarInfo>().motor_max*10 + 100).ToString();
                // The displayed top speed is motor_max × 10 + 100; for example, a motor_max of 20
                // shows 300.
                GameObject.Find("txt_description").GetComponent<Text>().text = info;
            }
        }
    }

    public void Next()
    {
        // Wraps at the ends: with 3 cars, Next from index 2 goes to 0, and Prev from 0 goes to 2.
        if (car_i < cars.Length - 1)
            car_i++;
        else
            car_i = 0;
        UpdateUI();
        grp_confirm.SetActive(false);
    }

    public void Prev()
    {
        if (car_i > 0)
            car_i--;
        else
            car_i = cars.Length - 1;
        UpdateUI();
        grp_confirm.SetActive(false);
    }

    public void Buy()
    {
        // When the price is too high, the price label changes to a warning and no confirmation
        // opens.
        if (money>=car.GetComponent<CarInfo>().price)
        {
            grp_confirm.SetActive(true);
            button_drive.SetActive(false);
            button_buy.SetActive(false);

            GameObject.Find("txt_confirm").GetComponent<Text>().text = "do you want to buy this car for $" + cars[car_i].GetComponent<CarInfo>().price.ToString() + "?";
        }
        else
        {
            GameObject.Find("txt_price").GetComponent<Text>().text = "not enough money";
        }
    }

    public void Confirm()
    {
        // The bought flag is set on the displayed instance's CarInfo, and the price comes from the
        // prefab. UpdateUI then respawns the car and swaps the buttons.
        car.GetComponent<CarInfo>().Buy();
        money = money - cars[car_i].GetComponent<CarInfo>().price;
        grp_confirm.SetActive(false);
        UpdateUI();
        PlayerPrefs.SetInt("money", money);
        PlayerPrefs.Save();
    }

    public void Cancel()
    {
        grp_confirm.SetActive(false);
        UpdateUI();
    }

    public void SetCar()
    {
        PlayerPrefs.SetInt("car", car_i);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Wipes every PlayerPrefs key, including money, owned cars and progress, and then reloads the
    /// current scene.
    /// </summary>
    public void Reset()
    {
        PlayerPrefs.DeleteAll();
        Application.LoadLevel(Application.loadedLevel);
    }
}
