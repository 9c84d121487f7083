using System;

/// <summary>
/// Event payload carrying a single typed value.
/// </summary>
public class InfoEventArgs<T> : EventArgs {
	public T info;
	public InfoEventArgs (){
		// Sets info to default(T), which is null for reference types and zero for numbers.
		info = default (T);
	}
	public InfoEventArgs (T info){
		this.info = info;
	}
}
