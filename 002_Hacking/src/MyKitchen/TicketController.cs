/*
 * Runs a fixed pool of Ticket objects: in this class tickets are never instantiated or destroyed,
 * only moved between disablePositionTicket and enablePositionTicket and added to or removed from
 * activesTicketsList. CreateTicket claims the first free ticket, starts its timer and schedules
 * another CreateTicket after TicketTime.multiTime seconds, so creation repeats until a call finds
 * no free ticket. Tickets leave play through OnTicketEnds, which pays rewards only when correct,
 * or through OnTicketLostTime, which drops the oldest. Rewards are deducted from totalLadrillos
 * and totalEstrellas only when Puntuations accepts them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

namespace MyKitchen{
    
public class TicketController : MonoBehaviour
{
    //Variables estaticas
    public static int maxMealsPerTicket;
    //Inspector
    public GameController gameController;
    public Puntuations puntuations;
    public CheckTicketAnim checkTicketAnim;
    /// <summary>
    /// ticketsList is the whole pool; activesTicketsList is the subset in play, in creation order
    /// because CreateTicket appends, so index 0 is the oldest.
    /// </summary>
    public List<Ticket> ticketsList;
    public List<Ticket> activesTicketsList;

    public Transform disablePositionTicket;
    public Transform enablePositionTicket;

    //Variables Ocultas,  valores del simulador
    public int totalLadrillos;
    public int totalEstrellas;
    public Sprite burguer;
    

    /// <summary>
    /// Moves every pooled ticket off screen and empties the active list.
    /// </summary>
    public void RestartTickets(){
        foreach (Ticket ticket in ticketsList) {
            ticket.transform.position = disablePositionTicket.position;
        }
        activesTicketsList.Clear();
    }

    /// <summary>
    /// Clearing isBeingMade is what lets CreateTicket reuse this ticket; List.Remove returns false
    /// and changes nothing if the ticket is not in the active list.
    /// </summary>
    public void RemoveTicket(Ticket ticket){
        ticket.isBeingMade = false;
        ticket.transform.position=disablePositionTicket.position;
        activesTicketsList.Remove(ticket);
    }

    /// <summary>
    /// With maxMealsPerTicket 3, two active tickets give true and three give false. CreateTicket
    /// does not call this, so callers must check it themselves.
    /// </summary>
    public bool CanCreateTicket(){
        if(activesTicketsList.Count<maxMealsPerTicket){
            return true;
        }
        else{
            return false;
        }
    }

    /// <summary>
    /// Example: totalLadrillos 10 and numLadrillos 3 leave 7, but only when SumarPuntuacion returns
    /// true; on false both totals stay as they were.
    /// </summary>
    public void SumaPuntos(int numLadrillos, int numEstrellas){ //Invocado por el gameController
        bool resultado = puntuations.SumarPuntuacion(numLadrillos, numEstrellas);
        if(resultado==true){
            totalLadrillos=totalLadrillos-numLadrillos;
            totalEstrellas=totalEstrellas-numEstrellas;
        }
    }

    
    public void OnTicketEnds(Ticket ticketEnded, bool isCorrect){ 
        Debug.Log("Se acabo el ticket");
        checkTicketAnim.AnimacionTicket(isCorrect);
        //Se añaden estrellas por ticket correcto
        int [] recompensas = ticketEnded.recompensa;
        if(isCorrect)SumaPuntos(recompensas[0],recompensas[1]);
        RemoveTicket(ticketEnded);
    }

    /// <summary>
    /// Drops the oldest active ticket with no reward and no check animation; an empty list leaves
    /// everything unchanged.
    /// </summary>
    public void OnTicketLostTime(){
        Debug.Log("IndoTimeLost");
        Ticket ticketEnded = null;
        if (activesTicketsList.Count > 0)
            ticketEnded = activesTicketsList[0];

        if (ticketEnded != null)
            RemoveTicket(ticketEnded);

    }
    
    /// <summary>
    /// At most one ticket is claimed per call; if every pooled ticket is busy, nothing is claimed
    /// and no follow-up call is scheduled.
    /// </summary>
    public void CreateTicket() {//llamado por el GameController (Recordar que tiene que tener un burger)
        Debug.Log("Empiezo a añadir platos a mi pedido");
        // A new Burger is built on every call, even when no ticket ends up free.
        Burger burger=new Burger(this.burguer); // DEBUG - Se tiene que iniciar en BurguerController
        bool ticketCreado=false;
        foreach(Ticket ticket in ticketsList){
            // ticketCreado stops later free tickets in the same pass from being claimed; the loop
            // still runs to the end but skips them.
            if(!ticket.isBeingMade && !ticketCreado){
                activesTicketsList.Add(ticket);
                ticket.isBeingMade = true;
                ticket.burgerToCreate=burger;
                ticketCreado=true;
                ticket.transform.position=enablePositionTicket.position;
                // The ticket's timer runs on this controller, so it stops if this component is
                // disabled or destroyed.
                StartCoroutine(ticket.ticketTime.StartTime());
                // Reset gets the totals as they stand now, before any later SumaPuntos lowers
                // them.
                ticket.Reset(totalLadrillos,totalEstrellas);
                // Each successful call starts exactly one follow-up, so a second outside call to
                // CreateTicket starts a second, parallel chain.
                StartCoroutine(TryingMultiTickets());
                Debug.Log("Se ha creado el ticket");
                // A ticket created while another is active is sent straight back to
                // disablePositionTicket, so the oldest ticket stays on display.
                if(activesTicketsList.Count>1) ticket.transform.position=disablePositionTicket.position;
            }
        }
    }
    /// <summary>
    /// Waits the static TicketTime.multiTime, then tries to claim another ticket.
    /// </summary>
    public IEnumerator TryingMultiTickets(){
            yield return new WaitForSeconds(TicketTime.multiTime);
            CreateTicket();
    }



    /// <summary>
    /// Only records the ticket on gameController; no position or list changes are made here.
    /// </summary>
    public void SetCurrentTicket(Ticket ticket) {
        gameController.currentTicket = ticket;
    }
}
}
