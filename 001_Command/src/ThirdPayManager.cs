/*
 * Declares ThirdPayManager with no members, so it holds no state.
 */
using Promises;

public class ThirdPayManager 
{

}
