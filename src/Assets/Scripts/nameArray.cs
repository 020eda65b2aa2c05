/*
 * Static lists of first names, last names, hobbies and jobs from which FarmerScript, minerScript
 * and TaxiPed build a character's details in Start; the component's own Start and Update are
 * empty.
 */
using UnityEngine;

public class nameArray : MonoBehaviour
{
    /// <summary>
    /// Each list holds exactly 50 entries, matching the Random.Range(0, 50) indices 0 to 49 the
    /// callers draw, so a longer list adds nothing until those ranges change and a shorter one
    /// would throw IndexOutOfRangeException.
    /// </summary>
    public static string[] firstNames = {"Matt", "Robert", "Frank", "Normand", "Nestor", "Orville", "Hobert",
        "Chase", "Tony", "Doug", "Theo", "Marvin", "Gregg", "Malcom", "Trundel", "Kanye",  "Enrique", "Rocco",
        "Ronald", "Deangelo", "Monty", "Francesco", "Raphael", "Super", "Mark", "Jeremy",
        "Thomas", "Jack", "Dennis", "Lee", "Charlie", "Brandon", "Jeremy", "Emery", "Robbie", "Sidney", "Buddy",
        "Rodger", "Randal", "Austin", "Brett", "Armand", "Daniel", "Avon", "Stringer", "Omar", "Jimmy", "Zachery", "Percy",
        "Jesus"};
    /// <summary>
    /// One last name appears twice here, and the first-name list also repeats one name, so those
    /// come up twice as often.
    /// </summary>
    public static string[] lastNames = {"Heath", "Figueroa", "Stein", "Brooks", "McNulty", "Bell", "Ramsey", "Barron", "Jackson", "Hayes",
        "Mcconnell", "Corbyn", "McDonald", "Malcom", "Casey", "Wolfe", "Mcneil", "George", "Shelton", "Davenport", "Lowe", "Johnson",
        "Callahan", "Stark", "Allison", "Dunlap", "Garrison", "Cochran", "Pennington", "Lee", "Barrett", "Mckee", "Michael", "Reynolds",
        "Brewer", "Waters", "Wallace", "Broughton", "Byrd", "Lannister", "Lamar", "West", "Joseph", "Barksdale", "Bell", "Barr", "Roberts",
        "Corrigan", "Hans", "Butcher"};
    /// <summary>
    /// One hobby is listed twice, doubling its chance of being drawn.
    /// </summary>
    public static string[] hobbies = { "Beatboxing", "Kicking Ball", "Eating Fruit", "Trainspotting", "Model Painting", "Breathing",
        "Bird Watching", "Not crying", "Crying", "Game Dev", "Reading books", "My Job", "Singing", "Being a great person", "Not being a shit",
        "Long walks on the tarmac", "Following rules", "Watching televison", "Marching", "Running", "Being a top notch bloke",
        "Rapping", "Going to sleep by 9", "Using my ham radio","Drinking water",
        "Bowing", "Standing", "Crouching", "Hitting Rebels", "Drink Fight Milk", "My routine", "My daily rituals", "Grapes", "Magnets",
        "Little Green Ghouls", "Cats", "Dogs", "Working hard", "Fighting", "Dancing", "Crying", "Watching TV", "Listening to state news", "Not resisting",
        "Painting", "Obeying the leader", "Conforming", "Cleaning", "Being like everyone else", "Being an outstanding citizen" };

    /// <summary>
    /// Only TaxiPed reads jobs; farmers and miners set a fixed job string instead.
    /// </summary>
    public static string[] jobs = {"Cleaner", "Software Dev", "Programmer", "Producer", "Retail", "QA", "Cook", "Chef", "Dog groomer", "Fisherman",
        "Tv Presenter", "Teacher", "Builder", "Plumber", "Electrician", "IT Guy", "Ready meal reviewer", "Rubber duck maker", "Army", "Navy", "CEO",
        "Manager", "Stock Broker", "Barman", "Dog walker", "Nanny", "Caretaker", "Shoe maker", "Nail Tech", "Doctor", "Dentist", "Politician",
        "Councillor", "Candle stick maker", "Party Planner", "Intern", "Cake maker", "Brewer", "Dancer", "Singer", "Rapper", "Writer", "Foodie",
        "Journalist", "Blogger", "Entrepreneur", "Artist", "Sound Tech", "Driver", "Bus Driver"};

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
