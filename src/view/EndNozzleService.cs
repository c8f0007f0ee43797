/*
 * Nozzle-cleaning step of the service forms, shown once the nozzle is hot and parked: the user
 * cleans it and presses "Готово", which switches the heater off and raises eventExtruderIsOff.
 */
namespace BrisaRo.view
{
    public class EndNozzleService : ServiceStep
    {
        public EndNozzleService()
        {
            AddLabel("Сопло нагрето. Осторожно удалите остатки пластика с сопла и нажмите «Готово».", 10, 8, 620, 44);
            AddButton("Готово", 250, 56, 140, (s, e) => Finish());
        }
    }
}
