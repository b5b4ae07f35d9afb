/*
 * Declares a parameterless factory delegate that returns an IJsonWrapper.
 */
using LitJson;
public delegate IJsonWrapper WrapperFactory ();
